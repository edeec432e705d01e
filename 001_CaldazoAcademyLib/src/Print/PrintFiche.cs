/*
 * Builds a printable training sheet for a fiche as plain text with inline tags, then turns that
 * text into styled print parts and sends them to the configured fiche printer. PrintByPupilId and
 * Print(ficheId) first call LoadColumns to set the column width, then compose the text with
 * GetFicheText (or AbsentFicheText when the pupil has no fiche); Print(text, ...) then adds
 * banners and hands the text to RenderParts and PrintManager. Building the text also writes to the
 * database: FixFiches expires or promotes fiches, and GetFicheText updates session counters. The
 * banner flags are set while the text is built and read afterwards in Print(text, ...), so the
 * text must be built first.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Print.Extensions;
using Caldazo.Academy.Lib.Print.Utils;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Touchless.Shared.Extensions;
using Constants = Caldazo.Academy.Lib.Util.Constants;
using Caldazo.Academy.Lib.Extensions;

namespace Caldazo.Academy.Lib.Print
{
	public class PrintFiche
	{
        #region Private Attribs
        /// <summary>
        /// Matches any tag between angle brackets and captures its inner text as "name";
        /// RenderParts uses it to split the text into styled segments.
        /// </summary>
        private static readonly Regex _TAG_REGEX = new Regex(@"\<(?<name>[^\>]+)\>", RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.Compiled);
        /// <summary>
        /// Matches tag contents such as "td(58%)" and captures "58" as "percent"; RenderParts turns
        /// that into a column fraction of 0.58.
        /// </summary>
        private static readonly Regex _TD_TAG_REGEX = new Regex(@"td\((?<percent>[^\%\)]*)\%\)", RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.Compiled);

        private string _ficheAuxiliaryMessage = "";
        #endregion

        /// <summary>
        /// When non-empty, Print(text, ...) shows this as an extra-large centered banner above the
        /// sheet; Print never clears it, so it stays on every later print until it is reset.
        /// </summary>
        public string FicheAuxiliaryMessage
        {
            get { return _ficheAuxiliaryMessage; }
            set { _ficheAuxiliaryMessage = value; }
        }

        /// <summary>
        /// Printer width in characters, used by centering, dotted trails and column widths;
        /// LoadColumns overwrites it before each print and falls back to 50.
        /// </summary>
        private int _columns = 50;
		public int intPrintLine;
		private string _ficheToPrint;

		/// <summary>
		/// GetFicheText sets these three flags, and Print(text, ...) reads them afterwards to add
		/// warning banners.
		/// </summary>
		private bool _expiredMessage = false;
		private bool _measurementRequired = false;
		private bool _editRequired = false;

		/// <summary>
		/// Pads on the left with half of the free width, counting only visible characters (tags
		/// removed); with 50 columns and a 20-character text this adds 15 spaces, and a text of 50
		/// or more characters gets no padding.
		/// </summary>
		public string Center(string text)
		{
			var size = "";
			var nLen = text.RemoveTags().Length;
			if (nLen < _columns)
				size = new string(' ', (_columns - nLen) / 2);
			var toReturn = string.Format("<center>{0}{1}</center>", size, text);
			return toReturn;
		}

		private string NewLine()
		{
			return Environment.NewLine;
		}

		/// <summary>
		/// If no fiche can be chosen, the pupil gets the "no training" sheet from AbsentFicheText
		/// instead.
		/// </summary>
		private string GetFicheTextFromPupil(long lngPupilId)
		{
			var fiche = GetFicheToPrint(lngPupilId);
			if (fiche == null)
				return AbsentFicheText(lngPupilId);
			return GetFicheText(fiche.Id);
		}

		/// <summary>
		/// Returns null when the id is not positive, when the pupil has no fiches, or when
		/// FixFiches throws; any exception from the selection is swallowed here.
		/// </summary>
		public static Fiche GetFicheToPrint(long lngPupilId)
		{
			var fiches = Fiche.GetFromLastPupil(lngPupilId);
			if (lngPupilId <= 0 || (fiches.Count == 0))
				return null;
			try
			{
                return FixFiches(fiches);
			}
			catch (Exception)
			{
			}
			return null;
		}

        /// <summary>
        /// Chooses the fiche to print from the pupil's list and saves status changes along the way,
        /// in this order: expire stale status-10 fiches, return the first remaining status-10
        /// fiche, otherwise promote the first status-100 fiche, otherwise return the status-0 fiche
        /// with the latest LastTrainingData. "First" means first in the order the list was given.
        /// </summary>
        public static Fiche FixFiches(List<Fiche> fiches)
        {
            //Verifica se há fichas com status 10 e se devem ser expiradas
            var activeFiches = fiches.Where(item => item.Status == 10).ToList();
            activeFiches.ForEach(item =>
            {
                // A status-10 fiche is expired when its expiration date has passed, or when a
                // positive SessionMax has been reached; for example, SessionCount 12 with
                // SessionMax 12 expires, while SessionMax 0 never triggers this check.
                if (item.ExpirationDate < DateTime.Now || (item.SessionCount >= item.SessionMax && item.SessionMax > 0))
                {
                    item.Status = 0;
                    item.Update();
                }
            });

            // Volta a computar para pegar as fichas que acabaram de se tornar inativas
            activeFiches = fiches.Where(item => item.Status == 10).ToList();

            // Caso ainda há alguma ativa, pede esta
            if(activeFiches.Any())
            {
                // Whichever fiche is returned, Training.RemoveGhosts is called with its id first.
                Training.RemoveGhosts(activeFiches[0].Id);
                return activeFiches[0];
            }

            //Se não pega a novata
            var newFiches = fiches.Where(item => item.Status == 100).ToList();
            // Promoting a status-100 fiche sets it to status 10, starts it today and saves it
            // before returning, so the next call finds it already in status 10.
            if(newFiches.Any())
            {
                newFiches[0].Status = 10;
                newFiches[0].InitialDate = DateTime.Now.Date;
                // Expiration is counted from today's midnight; with Days = 30 it is 30 days later,
                // and a Days value that is not positive leaves the fiche with no expiration by
                // using DateTime.MaxValue.
                if (newFiches[0].Days > 0) {
                    newFiches[0].ExpirationDate = DateTime.Now.Date.AddDays(newFiches[0].Days);
                } else {
                    newFiches[0].ExpirationDate = DateTime.MaxValue;
                }
                newFiches[0].Update();

                Training.RemoveGhosts(newFiches[0].Id);
                return newFiches[0];
            }

            //Se não pega a fichas inativa com data mais recente
            var expiredFiches = fiches.Where(item => item.Status == 0).OrderByDescending(item => item.LastTrainingData).ToList();
            // Fallback when no status-10 or status-100 fiche is left; this picks the most recently
            // trained status-0 fiche.
            Training.RemoveGhosts(expiredFiches[0].Id);
            return expiredFiches[0];
        }

		/// <summary>
		/// Lists character codes 1 to 254, each line showing the number and the character cast from
		/// it.
		/// </summary>
		private string GetAsciiTable()
		{
			StringBuilder asciiTable = new StringBuilder();
			using (TextWriter textWriter = new StringWriter(asciiTable))
			{
				for (int i = 1; i < 255; i++)
				{
					textWriter.WriteLine("{0} - '{1}'", i, (char)i);
				}
			}
			return asciiTable.ToString();
		}

		/// <summary>
		/// Composes the whole sheet: header, pupil details, alerts, the pre-training, the selected
		/// trainings and the post-training as tables, the notes, and a trailer. It also records
		/// this print on the fiche (LastTrainingId, SessionCount, LastTrainingData) and saves it
		/// before returning, so each call counts as a session.
		/// </summary>
		private string GetFicheText(long ficheId, params long[] trainningIds)
		{
			var isWindowsPrinter = IsWindowsPrinter;

            // Resetting the flags here keeps a previous sheet's state from leaking into this one's
            // banners.
            _expiredMessage = false;
            _measurementRequired = false;
            _editRequired = false;
			Fiche fiche = new Fiche(ficheId);
			long code = 0;
			long personId = 0;
			long pupilId = 0;
			string pupilName = string.Empty;
			string teacherName = string.Empty;
			// Only fiches linked to a pupil get pupil, teacher and alert data; other fiches just
			// show their own Name as the pupil name.
			if (DataConvert.ToInt64(fiche.PupilId, 0L) > 0)
			{
				Pupil pupil = new Pupil(fiche.PupilId.Value);
				Person person = new Person(pupil.PersonId);
				var teacher = new Employee(fiche.EmployeeId, null);
				code = person.Code;
				pupilName = person.Name;
				// An employee id of 0 means no teacher is assigned, and the sheet shows "Sem
				// professor".
				teacherName = teacher.Id == 0 ? "Sem professor" : Person.GetFromEmployeeId(teacher.Id).Name;
				personId = pupil.PersonId;
				pupilId = pupil.Id;

				// A status-0 fiche is one that FixFiches has expired; this makes Print show the
				// expired banner.
				if (fiche.Status == 0)
					_expiredMessage = true;

				// A measurement is flagged when any exercise in any training of this fiche has a
				// MeasurementDate at or before now; _editRequired is set when any exercise has a
				// load perception recorded.
				if (AppRegistry.Instance.UseMeasurementBehavior)
				{
					_measurementRequired = Training.GetFromFiche(fiche.Id).Any(training => RelExerciseTraining.GetFromTraining(training.Id).Any(rel => rel.MeasurementDate != null && rel.MeasurementDate.Value <= DateTime.Now));

					_editRequired = Training.GetFromFiche(fiche.Id).Any(training => RelExerciseTraining.GetFromTraining(training.Id).Any(rel => rel.ExerciseLoadPerception != null));
				}
			}
			else
			{
				pupilName = fiche.Name;
			}

			// With no training ids given, the fiche picks the next training through
			// GetNextTrainingId(-1), so a plain print moves through the fiche's trainings.
			if (!trainningIds.Any())
			{
				var lastId = fiche.GetNextTrainingId(-1);
				trainningIds = new[] { lastId };
			}

			// Pre-training and post-training sets are found by their type, and only the first of
			// each is printed.
			var beforeTrainningList = Training.GetFromFiche(fiche.Id).Where(x => x.TrainingType == Constants.TraningType.BeforeTraining).ToList();
			var afterTrainingList = Training.GetFromFiche(fiche.Id).Where(x => x.TrainingType == Constants.TraningType.AfterTraining).ToList();

			// The requested ids are filtered down to regular trainings; the last one left becomes
			// the fiche's LastTrainingId.
			var trainnings = trainningIds.Select(trainingId => new Training(trainingId)).Where(training => training.TrainingType != Constants.TraningType.BeforeTraining && training.TrainingType != Constants.TraningType.AfterTraining).ToArray();

			fiche.LastTrainingId = trainnings.Last().Id;

			{
				var lastTrainingDate = fiche.LastTrainingData;
				// The session count goes up only on the first print of a calendar day; reprints on
				// the same day only refresh LastTrainingData.
				if (lastTrainingDate.Date != DateTime.Now.Date)
				{
					fiche.SessionCount++;
				}
				fiche.LastTrainingData = DateTime.Now;
				fiche.Update();

				StringBuilder stringBuilder = new StringBuilder();
				// Assumes at least one academy info row exists; its name and site open the sheet.
				var academyInfoList = AcademyInfo.SelectAll(null);
				string academyName = academyInfoList[0].Name;
				string academySite = academyInfoList[0].Site;
				stringBuilder.Append(Center(academyName));
				stringBuilder.Append(NewLine());
				stringBuilder.Append(Center(academySite));
				stringBuilder.Append(NewLine());
				stringBuilder.Append(NewLine());
				if (AppRegistry.Instance.BodyBuilderPrintFicheName && fiche.Name != string.Empty)
				{
					stringBuilder.Append("Treinamento: ").Append(fiche.Name).Append(NewLine());
				}
				// The code appears only for pupil fiches, and only when ShowCode is enabled; the
				// name follows when ShowName is enabled.
				if (AppRegistry.Instance.PrintFicheShowName || AppRegistry.Instance.PrintFicheShowCode)
				{
					#region Prints identifiers
					if (pupilId > 0)
					{
						stringBuilder.Append("Aluno: ");
						stringBuilder.Append("<b>");
						if (AppRegistry.Instance.PrintFicheShowCode)
						{
							stringBuilder.AppendFormat("{0} ", code);
						}
					}
					if (AppRegistry.Instance.PrintFicheShowName)
					{
						stringBuilder.Append(pupilName);
					}
					stringBuilder.Append("</b>");
					stringBuilder.Append(NewLine());

					#endregion
				}
				if (pupilId > 0)
				{
					#region Prints Info
					if (AppRegistry.Instance.PrintFicheShowTeacher)
					{
						stringBuilder.Append("Professor: ").Append(teacherName).Append(NewLine());
					}
					if (AppRegistry.Instance.PrintFicheShowExpiration)
					{
                        // The expiration line is skipped for fiches whose Days is not positive,
                        // because their date is open-ended.
                        if(fiche.Days > 0)
                        {
							stringBuilder.Append("Vcto: " + fiche.ExpirationDate.ToString("dd/MM/yy")).Append(NewLine());
                        }
					}
					if (AppRegistry.Instance.PrintFicheShowSessionCount)
					{
						stringBuilder.AppendFormat("Treinos executados: {0}", fiche.SessionCount);
						// The total is shown only when SessionMax is between 2 and 999, as in
						// "Treinos executados: 4 de 12".
						if (fiche.SessionMax > 1 && fiche.SessionMax < 1000)
						{
							stringBuilder.AppendFormat(" de {0}", fiche.SessionMax);
						}
						stringBuilder.Append(NewLine());
					}
					var pupilGoals = RelPupilGoal.SelectByPupil(pupilId);
					// Any error while loading goal names is swallowed, so a bad goal row just
					// leaves the goals out of the sheet.
					try
					{
						if (pupilGoals.Count == 1)
						{
							stringBuilder.Append("Objetivo: ");
							stringBuilder.Append(new Goal(pupilGoals[0].GoalID).Name).Append(NewLine());
						}
						else if (pupilGoals.Count > 1)
						{
							stringBuilder.Append("Objetivos: ").Append(NewLine());
							foreach (RelPupilGoal relPupilGoal in pupilGoals)
							{
								stringBuilder.Append("\t").Append(new Goal(relPupilGoal.GoalID).Name).Append(NewLine());
							}
						}
					}
					catch { }
					#endregion


				}
				// A null PupilId converts to 0 here; DateTime.MinValue means no frequency was
				// found, and the sheet then prints "N/A".
				var lastFrequencyDate =

		Frequency.GetLastFrequencyByPupil(Convert.ToInt64(fiche.PupilId), AppRegistry.Instance.BodyBuilderMainActivityId);
				if (pupilId > 0)
				{
					#region frequency
					if (AppRegistry.Instance.PrintFicheShowLastTraining)
					{
						if (lastFrequencyDate != DateTime.MinValue)
							stringBuilder.Append("Último Treino: ").Append(lastFrequencyDate.ToString("dd/MM/yyyy HH:mm:ss")).Append(NewLine());
						else
							stringBuilder.Append("Último Treino: ").Append("N/A").Append(NewLine());
					}

					stringBuilder.Append(NewLine());
					#endregion

					#region interval
					if (AppRegistry.Instance.PrintFicheShowInterval)
					{
						stringBuilder.AppendFormat("Intervalo de Descanso: <b>{0}</b>", fiche.Interval);
					}
					stringBuilder.Append(NewLine());
					#endregion

					#region Expiring
					// Warns only when 0 to 7 days are left, rounding up; 2.3 days left prints 3.
					var expiring = fiche.ExpirationDate - DateTime.Now;
					if (expiring.TotalDays <= 7 & expiring.TotalDays > 0)
					{
						stringBuilder.Append(Center(string.Format("Falta {0} dias para o vencimento do seu Treino.", Math.Ceiling(expiring.TotalDays)))).Append(NewLine());
					}
					#endregion
				}

				#region Print Trainning
				// Each section gets a header from AppendTrainHeader and then its rows from
				// GetTrainingText, using the exercise table returned by SelectFromPrint.
				if (beforeTrainningList.Count > 0)
				{
					var table = RelExerciseTraining.SelectFromPrint(beforeTrainningList[0].Id);
					AppendTrainHeader(stringBuilder, "Pré-Treino");
					GetTrainingText(isWindowsPrinter, table.Tables[0].Rows, stringBuilder);
				}

				foreach (Training train in trainnings)
				{
					var table = RelExerciseTraining.SelectFromPrint(train.Id);
					AppendTrainHeader(stringBuilder, string.Format("Treino {0}", train.Name));
					GetTrainingText(isWindowsPrinter, table.Tables[0].Rows, stringBuilder);
				}

				if (afterTrainingList.Count > 0)
				{
					var table = RelExerciseTraining.SelectFromPrint(afterTrainingList[0].Id);
					AppendTrainHeader(stringBuilder, "Pós-Treino");
					GetTrainingText(isWindowsPrinter, table.Tables[0].Rows, stringBuilder);
				}
				#endregion

				stringBuilder.Append(NewLine());
				// The notes block is printed only for a non-empty Comment.
				if (fiche.Comment != string.Empty)
				{
					stringBuilder.Append("<large>Observações</large>");
					stringBuilder.Append(NewLine());
					stringBuilder.Append(fiche.Comment);
					stringBuilder.Append(NewLine());
				}

				#region PrintInformation
				// The app invitation needs three things: the academy exists on the sync server,
				// this person exists there too, and the setting is enabled.
				if (personId > 0)
				{
					var timelineAcademySync = TimelineAcademySync.SelectOnly();
					if (timelineAcademySync.ExistsInServer)
					{
						var timelinePersonSync = TimelinePersonSync.SelectByPersonId(personId);
						if (timelinePersonSync != null && timelinePersonSync.ExistsInServer)
						{
							if (AppRegistry.Instance.PrintIntellibodyAppMessage)
							{
								stringBuilder.Append(Center("Baixe o aplicativo IntelliBody")).Append(NewLine());
								stringBuilder.Append(Center("para acessar os seus treinos")).Append(NewLine());
								stringBuilder.Append(Center("do celular.")).Append(NewLine());
							}
						}
					}
				}

				stringBuilder.Append(Center("http://www.gymsheets.example"));
				stringBuilder.Append(NewLine());
				stringBuilder.AppendLine(GetTrail(""));
				// Each pass writes nLineFeed line breaks, each followed by a space, with a "."
				// after the last; the pass runs twice, so nLineFeed = 3 gives six padded lines.
				var nLineFeed = AppRegistry.Instance.PrinterFicheEndDocLineFeed;
				for (int i = 0; i < nLineFeed; i++)
					stringBuilder.Append(NewLine()).Append(" ").Append(i == nLineFeed - 1 ? "." : string.Empty);

				for (int i = 0; i < nLineFeed; i++)
					stringBuilder.Append(NewLine()).Append(" ").Append(i == nLineFeed - 1 ? "." : string.Empty);

				// The builder always holds at least the centered header here, so the text is
				// returned.
				if (stringBuilder.ToString() != string.Empty)
					return stringBuilder.ToString();
				return AbsentFicheText(pupilId);
				#endregion
			}
		}

		/// <summary>
		/// A blank line, the section name in large type, a dotted rule and the column header row,
		/// in that order.
		/// </summary>
		private void AppendTrainHeader(StringBuilder stringBuilder, string name)
		{
			stringBuilder.Append(NewLine());
			stringBuilder.Append(string.Format("<large>{0}</large>", name)).Append(NewLine());
			stringBuilder.Append(GetTrail("")).Append(NewLine());
			stringBuilder.Append(GetHeaderText());
		}

		/// <summary>
		/// Pads the text on the right with dots up to _columns; with an empty text and 50 columns
		/// it is a centered line of 50 dots.
		/// </summary>
		private string GetTrail(string text = "")
		{
			var rtn = string.Format("<center>{0}</center>", text.PadRight(_columns, '.'));
			return rtn;
		}

		/// <summary>
		/// Column header widths start from base widths that add up to 50 (29+11+10, or 13+16+21)
		/// and are passed to ProportionalTo along with the current column count; the td percentages
		/// are read later by RenderParts.
		/// </summary>
		private string GetHeaderText()
		{
			var tableBuilder = new TableStringBuilder();

			if (AppRegistry.Instance.PrintFicheExerciseInOneLine)
			{
				int exercColLength = 29.ProportionalTo(50, _columns);
				int seriesColLength = 11.ProportionalTo(50, _columns);
				int loadColLength = 10.ProportionalTo(50, _columns);

				tableBuilder
					.AddCol("Exercicio", exercColLength, "<td(58%)>{0}</td>")
					.AddCol("Séries", seriesColLength, "<td(22%)>{0}</td>")
					.AddCol("Carga", loadColLength, "<td(18%)>{0}</td>");
			}
			else
			{
				var intervalColLength = 13.ProportionalTo(50, _columns);
				var seriesColLength = 16.ProportionalTo(50, _columns);
				var loadColLength = 21.ProportionalTo(50, _columns);

				tableBuilder
					.AddCol("Exercicio", intervalColLength, "<td(26%)>{0}</td>")
					.AddCol("Séries", seriesColLength, "<td(32%)>{0}</td>")
					.AddCol("Carga", loadColLength, "<td(42%)>{0}</td>");
			}

			var rtn = tableBuilder.ToString();
			return rtn;
		}

		/// <summary>
		/// Writes one block per exercise_order value. Each block can get a muscle-group heading and
		/// a Biset/Triset/Superset label; then come its rows, one exercise after another, and a
		/// separator after the block.
		/// </summary>
		private void GetTrainingText(bool isWindowsPrinter, DataRowCollection rows, StringBuilder stringBuilder)
		{
			string lastMuscleGroup = null;
			int currExercOrderSeq = -1;
			StringWriter stringWriter = new StringWriter(stringBuilder);
			stringWriter.WriteLine();
			// GroupBy keeps groups in the order their first row appears, so blocks follow the row
			// order returned by SelectFromPrint.
			var exercisesGroupedByOrder = rows.Cast<DataRow>().GroupBy(row => row["exercise_order"].To<int>());
			foreach (var exerciseGroup in exercisesGroupedByOrder)
			{
				int exerciseGroupSize = exerciseGroup.Count();
				// Inside a block the rows are sorted by exercise_sub_order, and a null sub order
				// counts as 0.
				var orderedExerciseGroup = exerciseGroup.OrderBy(row => row["exercise_order"].To<int>()).ThenBy(row => !row["exercise_sub_order"].IsDBNull() ? row["exercise_sub_order"].To<int>() : 0);

				if (AppRegistry.Instance.PrintFicheShowMuscleGroup)
				{
					// The heading is the block's distinct group names joined by "/", and it is
					// written only when it differs from the previous block's heading, so
					// consecutive blocks of the same group share one heading.
					var muscleGroupNames = string.Join("/", exerciseGroup.Select(row => row["group_name"]).Distinct());
					if (lastMuscleGroup != muscleGroupNames)
					{
						lastMuscleGroup = muscleGroupNames;
						stringWriter.WriteLine();
						stringWriter.WriteLine(BreakLargeLine(25.ValueIf(IsWindowsPrinter, 32),
							"<b><large>{0}</large></b>", muscleGroupNames));
					}
				}

				// The label depends on block size: 2 gives "Biset", 3 gives "Triset", 4 or more
				// gives "Superset"; a single exercise gets no label.
				if (AppRegistry.Instance.PrintFicheShowJoinExercises && exerciseGroupSize > 1)
				{
					var s = "Superset";
					switch (exerciseGroupSize)
					{
						case 2:
							s = "Biset";
							break;
						case 3:
							s = "Triset";
							break;
					}

					stringWriter.WriteLine("<b>{0}</b>", s);
				}

				var orderedExercisesList = new List<DataRow>();
				orderedExerciseGroup.ForEach(orderedExercisesList.Add);

				for (int i = 0; i < orderedExercisesList.Count; i++)
				{
					var dataRow = orderedExercisesList[i];
					var currentOrder = dataRow["exercise_order"].To<int>();

					// ValueIf receives the condition that this row has the same order as the
					// previous row, with "+" as the alternative label to "Nº".
					var exercOrderText = string.Format("{0}º", currentOrder).ValueIf(currExercOrderSeq == currentOrder, "+");

					var itemText = string.Empty;
					if (AppRegistry.Instance.PrintFicheExerciseInOneLine)
					{
						itemText = MakeExerciseItemInOneLine(isWindowsPrinter, exercOrderText, dataRow);
					}
					else
					{
						itemText = MakeExerciseItemInTwoLines(isWindowsPrinter, exercOrderText, dataRow);
					}
					stringWriter.Write(itemText);

					var nBreaks = 0;
					bool isJoinedExercise = false;

					// A row is joined when the next row in the same block has the same order;
					// since a block shares one order, every row but the last is joined.
					if (i < orderedExercisesList.Count - 1)
					{
						isJoinedExercise = currentOrder == orderedExercisesList[i + 1]["exercise_order"].To<int>();
					}

					if (!isJoinedExercise)
					{
						// After a block's last row, writes nBreaks − 1 empty lines and then a
						// separator made of _columns copies of the first separator character;
						// nBreaks = 2 gives one empty line plus the separator, and 0 gives
						// nothing.
						nBreaks = AppRegistry.Instance.PrintFicheExerciseLineBreaks;

						var sLine = string.Empty;
						sLine = sLine.PadRight(_columns, AppRegistry.Instance.PrintFicheCharLineSeparator[0]);

						for (int nBreakLineCount = 0; nBreakLineCount < nBreaks - 1; nBreakLineCount++)
						{
							stringWriter.WriteLine();
						}

						if (nBreaks > 0)
							stringWriter.WriteLine(sLine);
					}
					else
					{
						// Rows inside a block are separated only by the configured number of empty
						// lines, with no separator.
						nBreaks = AppRegistry.Instance.PrintFicheJoinedExerciseLineBreaks;
						for (int nBreakLineCount = 0; nBreakLineCount < nBreaks; nBreakLineCount++)
						{
							stringWriter.WriteLine();
						}
					}

					// Kept across blocks so the next row can tell whether it continues the same
					// order.
					currExercOrderSeq = currentOrder;
				}
			}
		}

		/// <summary>
		/// Lays out one exercise on a single row: order label, name, repetitions and load, with
		/// one-character spacer columns between them.
		/// </summary>
		private string MakeExerciseItemInOneLine(bool isWindowsPrinter, string exercOrderText, DataRow dataRow)
		{
			const int MIN_COL_EXERCICIO = 24;
			const int COL_SERIES = 10;
			const int COL_CARGA = 9;
			const int TOTAL_MINUS_EXERCICIO_COL = 43;

			// Windows printers get narrower base widths: 24→20, 10→8, 9→6, and the non-exercise
			// total 43→34.
			var minColExercise = isWindowsPrinter ? MIN_COL_EXERCICIO - 4 : MIN_COL_EXERCICIO;
			var colSeries = isWindowsPrinter ? COL_SERIES - 2 : COL_SERIES;
			var colCarga = isWindowsPrinter ? COL_CARGA - 3 : COL_CARGA;
			var minNonExerciseCol = isWindowsPrinter ? TOTAL_MINUS_EXERCICIO_COL - 9 : TOTAL_MINUS_EXERCICIO_COL;

			// With the default 50 columns, maximumPrinterCols is 50 − 7 = 43, or 50 − 16 = 34 on
			// Windows, which equals minNonExerciseCol; so ProportionalTo gets equal from and to
			// values there.
			var totalLengthPercent = 50 - minNonExerciseCol;
			var maximumPrinterCols = _columns - totalLengthPercent;

			var exercColLength = minColExercise.ProportionalTo(minNonExerciseCol, maximumPrinterCols, true);
			var seriesColLength = colSeries.ProportionalTo(minNonExerciseCol, maximumPrinterCols);
			var loadColLength = colCarga.ProportionalTo(minNonExerciseCol, maximumPrinterCols);

			// The order label is right-aligned in 3 characters, so "1º" becomes " 1º"; the spacer
			// columns are 1 character wide.
			var tableBuilder = new TableStringBuilder()
				.AddCol(exercOrderText.PadLeft(3), 3, "<td(6%)><small>{0}</small></td>")
				.AddCol(" ", 1, "<td(2%)><small>{0}</small></td>")
				.AddCol(GetExerciseRowText(dataRow), exercColLength, "<td(48%)><small>{0}</small></td>")
				.AddCol(" ", 1, "<td(2%)><small>{0}</small></td>")
				.AddCol(dataRow["exercise_repeat"].To<string>(), seriesColLength, "<td(20%)><small>{0}</small></td>")

				.AddCol(" ", 1, "<td(2%)><small>{0}</small></td>")
				.AddCol(dataRow["exercise_load"].To<string>(), loadColLength, "<td(18%)><small>{0}</small></td>");

			var rtn = tableBuilder.ToString();
			return rtn;
		}

		/// <summary>
		/// Picks the two-line layout by whether the row has a rest interval; only the variant used
		/// with a rest interval gives it its own column.
		/// </summary>
		private string MakeExerciseItemInTwoLines(bool isWindowsPrinter, string exercOrderText, DataRow dataRow)
		{
			var hasRestInterval = dataRow["rest_interval"].To<DateTime?>();
			if (hasRestInterval != null)
				return MakeExerciseItemInTwoLines2(isWindowsPrinter, exercOrderText, dataRow);
			return MakeExerciseItemInTwoLines1(isWindowsPrinter, exercOrderText, dataRow);
		}

		private string MakeExerciseItemInTwoLines1(bool isWindowsPrinter, string exercOrderText, DataRow dataRow)
		{
			const int MIN_COL_EXERCICIO = 43;
			const int INTERVAL_COL = 15;
			const int SERIES_COL = 15;
			const int TOTAL_MINUS_EXERCICIO_COL = 43;

			var minColExercise = isWindowsPrinter ? MIN_COL_EXERCICIO - 9 : MIN_COL_EXERCICIO;
			var intervalColLength = isWindowsPrinter ? INTERVAL_COL - 5 : INTERVAL_COL;
			var seriesColLength = isWindowsPrinter ? SERIES_COL - 5 : SERIES_COL;
			var minNonExerciseCol = isWindowsPrinter ? TOTAL_MINUS_EXERCICIO_COL - 9 : TOTAL_MINUS_EXERCICIO_COL;

			var totalLengthPercent = 50 - minNonExerciseCol;
			var maximumPrinterCols = _columns - totalLengthPercent;

			minColExercise = minColExercise.ProportionalTo(minNonExerciseCol, maximumPrinterCols, true);
			intervalColLength = intervalColLength.ProportionalTo(minNonExerciseCol, maximumPrinterCols);
			seriesColLength = seriesColLength.ProportionalTo(minNonExerciseCol, maximumPrinterCols);

			// The two table rows are joined directly, and the result relies on TableStringBuilder
			// for the row breaks.
			var line1 = new TableStringBuilder();
			line1.AddCol(exercOrderText.PadLeft(3), 3, "<td(6%)><small>{0}</small></td>")
				.AddCol(" ", 1, "<td(2%)><small>{0}</small></td>")
				.AddCol(GetExerciseRowText(dataRow), minColExercise, "<td(48%)><small>{0}</small></td>");

			var line2 = new TableStringBuilder();

			line2.AddCol(" ".PadRight(3), 3, "<td(6%)><small>{0}</small></td>")
				.AddCol(dataRow["exercise_repeat"].To<string>(), intervalColLength, "<td(20%)><small>{0}</small></td>")
				.AddCol(" ", 1, "<td(2%)><small>{0}</small></td>")
				.AddCol(dataRow["exercise_load"].To<string>(), seriesColLength, "<td(18%)><small>{0}</small></td>");

			var rtn = line1.ToString() + line2.ToString();
			return rtn;
		}

		private string MakeExerciseItemInTwoLines2(bool isWindowsPrinter, string exercOrderText, DataRow dataRow)
		{
			// The rest interval is stored as a DateTime, and only its minutes and seconds are
			// printed, for example "01:30".
			var strRestInverval = dataRow["rest_interval"].To<DateTime?>().IfNotNull(time => time.Value.ToString("mm:ss"));

			const int MIN_COL_EXERCICIO = 43;
			const int INTERVAL_COL = 13;
			const int SERIES_COL = 13;
			const int LOAD_COL = 13;
			const int TOTAL_MINUS_EXERCICIO_COL = 43;

			var minColExercise = isWindowsPrinter ? MIN_COL_EXERCICIO - 9 : MIN_COL_EXERCICIO;
			var intervalColLength = isWindowsPrinter ? INTERVAL_COL - 3 : INTERVAL_COL;
			var seriesColLength = isWindowsPrinter ? SERIES_COL - 3 : SERIES_COL;
			var loadColLength = isWindowsPrinter ? LOAD_COL - 3 : LOAD_COL;
			var minNonExerciseCol = isWindowsPrinter ? TOTAL_MINUS_EXERCICIO_COL - 9 : TOTAL_MINUS_EXERCICIO_COL;

			var totalLengthPercent = 50 - minNonExerciseCol;
			var maximumPrinterCols = _columns - totalLengthPercent;

			minColExercise = minColExercise.ProportionalTo(minNonExerciseCol, maximumPrinterCols, true);
			intervalColLength = intervalColLength.ProportionalTo(minNonExerciseCol, maximumPrinterCols);
			seriesColLength = seriesColLength.ProportionalTo(minNonExerciseCol, maximumPrinterCols);

			var line1 = new TableStringBuilder();
			line1.AddCol(exercOrderText.PadLeft(3), 3, "<td(6%)><small>{0}</small></td>")
				.AddCol(" ", 1, "<td(2%)><small>{0}</small></td>")
				.AddCol(GetExerciseRowText2(dataRow), minColExercise, "<td(48%)><small>{0}</small></td>");

			var line2 = new TableStringBuilder();

			line2.AddCol(" ".PadRight(3), 3, "<td(6%)><small>{0}</small></td>")
				.AddCol(dataRow["exercise_repeat"].To<string>(), intervalColLength, "<td(18%)><small>{0}</small></td>")
				.AddCol(" ", 1, "<td(2%)><small>{0}</small></td>")
				.AddCol(dataRow["exercise_load"].To<string>(), seriesColLength, "<td(18%)><small>{0}</small></td>")
				.AddCol(" ", 1, "<td(2%)><small>{0}</small></td>")
				.AddCol(strRestInverval, loadColLength, "<td(18%)><small>{0}</small></td>");

			var rtn = line1.ToString() + line2.ToString();
			return rtn;
		}

		/// <summary>
		/// Asks PrintManager on each access whether the configured fiche printer is a Windows
		/// printer; GetFicheText reads it once and passes the value down.
		/// </summary>
		public bool IsWindowsPrinter
		{
			get { bool rtn = PrintManager.Instance.IsWindowsPrinter(AppRegistry.Instance.PrinterFicheName); return rtn; }
		}

		/// <summary>
		/// Splits a formatted, possibly tagged line into chunks of at most colLength visible
		/// characters, one per output line. A cut is placed just after the last space or "/"
		/// outside a tag, or at the limit when there is none. The tag pairs are not repeated on
		/// each chunk.
		/// </summary>
		private string BreakLargeLine(int colLength, string format, params object[] args)
		{
			var stringBuilder = new StringBuilder();
			using (TextWriter textWriter = new StringWriter(stringBuilder))
			{
				string line = string.Format(format, args);
				while (line.Length > 0)
				{
					var strippedLength = 0;
					var printLength = 0;
					var isBetweenTags = false;
					var minCutPosition = Int32.MaxValue;
					// printLength equals the index being examined, so a break position of
					// printLength + 1 keeps the current character in this chunk.
					for (int i = 0; i < line.Length; i++)
					{
						var caracter = line[i];
						switch (caracter)
						{
							case '<':
								isBetweenTags = true;
								break;
							case '>':
								isBetweenTags = false;
								break;
							// Remembers the latest break point outside tags, so "Peito/Ombro" can
							// wrap right after the slash.
							case ' ':
							case '/':
								if (!isBetweenTags)
								{
									minCutPosition = printLength + 1;
								}
								break;
						}
						if (!isBetweenTags)
						{
							strippedLength++;
							// At the limit the cut takes the earlier of the last break point and
							// the current position, and scanning stops.
							if (strippedLength >= colLength)
							{
								minCutPosition = Math.Min(minCutPosition, printLength + 1);
								break;
							}
						}
						printLength++;
					}
					// If the rest fits once tags are removed, it is taken whole, which ends the
					// loop.
					if (line.RemoveTags().Length <= colLength)
						minCutPosition = printLength + 1;
					var cutUntil = Math.Min(line.Length, minCutPosition);
					var sub = line.Substring(0, cutUntil);
					line = line.Remove(0, sub.Length);
					textWriter.WriteLine(sub);
				}
			}
			// Leading and trailing whitespace and line breaks are trimmed, including the newline
			// written after the last chunk.
			var rtn = stringBuilder.ToString().Trim('\r', '\n', '\t', ' ');
			return rtn;
		}

		/// <summary>
		/// Name text for an exercise row: the name, then the identifier in parentheses, then the
		/// observations, each added only when non-empty.
		/// </summary>
		private string GetExerciseRowText(DataRow dataRow)
		{
			StringBuilder exercBuilder = new StringBuilder();
			exercBuilder.Append(dataRow["exercise_name"]);
			var observarionsColumn = dataRow["observations"].To<string>();

			//Exercise acronym
			var strIdentifier = dataRow["code_identifier"].To<string>();

			var strRestInverval = dataRow["rest_interval"].To<DateTime?>().IfNotNull(time => time.Value.ToString("mm:ss"));

			if (!strIdentifier.IsEmpty())
			{
				exercBuilder.AppendFormat(" ({0})", strIdentifier);
			}
			if (!observarionsColumn.IsEmpty())
			{
				exercBuilder.Append(" ").Append(observarionsColumn);
			}
			// The rest time is added to the name only when per-exercise rest intervals are enabled
			// and the row has one.
			if (AppRegistry.Instance.UseRestIntervalPerExercise && !strRestInverval.IsEmpty())
			{
				exercBuilder.Append(" ").Append(strRestInverval);
			}

			var rtn = exercBuilder.ToString();
			return rtn;
		}
		/// <summary>
		/// Same as GetExerciseRowText but never adds the rest interval, because the caller prints
		/// it in its own column.
		/// </summary>
		private string GetExerciseRowText2(DataRow dataRow)
		{
			StringBuilder exercBuilder = new StringBuilder();
			exercBuilder.Append(dataRow["exercise_name"]);
			var observarionsColumn = dataRow["observations"].To<string>();

			//Exercise acronym
			var strIdentifier = dataRow["code_identifier"].To<string>();

			if (!strIdentifier.IsEmpty())
			{
				exercBuilder.AppendFormat(" ({0})", strIdentifier);
			}
			if (!observarionsColumn.IsEmpty())
			{
				exercBuilder.Append(" ").Append(observarionsColumn);
			}

			var rtn = exercBuilder.ToString();
			return rtn;
		}

		/// <summary>
		/// Sheet for a pupil with no printable fiche: the academy header, the pupil identifiers
		/// allowed by the settings, a message to see the teacher, and the trailer.
		/// </summary>
		private string AbsentFicheText(long lngPupilId)
		{
			var pupil = new Pupil(lngPupilId);
			var responsable = new Employee(pupil.TeacherEmployeeId, null);
			var person = new Person(pupil.PersonId);
			var academyInfoList = AcademyInfo.SelectAll(null);
			var academyName = academyInfoList[0].Name;
			var academySite = academyInfoList[0].Site;
			var stringBuilder = new StringBuilder();

			stringBuilder.Append(Center(string.Format("{0}", academyName)));
			stringBuilder.Append(NewLine());
			stringBuilder.Append(Center(string.Format("{0}", academySite)));
			stringBuilder.Append(NewLine());
			stringBuilder.Append(NewLine());

			if (AppRegistry.Instance.PrintFicheShowCode)
			{
				stringBuilder.Append("Matricula.: ").Append(person.Code.ToString()).Append(NewLine());
			}

			if (AppRegistry.Instance.PrintFicheShowName)
			{
				stringBuilder.Append("Nome: ").Append(person.Name.ToUpper()).Append(NewLine());
			}

			if (AppRegistry.Instance.PrintFicheShowTeacher)
			{
				var teacher = Person.GetFromEmployeeId(responsable.Id);
				stringBuilder.Append("Professor: ").Append(teacher != null ? teacher.Name.ToUpper() : "N/A").Append(NewLine());
			}

			stringBuilder.Append(NewLine());
			stringBuilder.Append(Center("Você não tem nenhumo Treino")).Append(NewLine()).Append(Center("Fale com seu professor."));
			stringBuilder.Append(NewLine());
			stringBuilder.Append(NewLine());
			stringBuilder.Append(Center("http://www.gymsheets.example"));
			stringBuilder.Append(NewLine());
			stringBuilder.Append(GetTrail(""));
			// A fixed eight line feeds end the sheet, instead of the configured count used in
			// GetFicheText.
			for (int i = 0; i < 8; i++)
			{
				stringBuilder.Append(NewLine());
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// The text is built before Print(text, ...) is called, so the banner flags it sets are
		/// ready when that overload reads them.
		/// </summary>
		public void Print(long ficheId, params long[] trainningId)
		{
			LoadColumns();
			Fiche fiche = new Fiche(ficheId);
			string text = GetFicheText(ficheId, trainningId);

			// Font factor in percent; it defaults to 100 (scale 1.0) for fiches without a pupil.
			// For pupils the larger of the pupil's factor and the registry factor wins, so 120
			// against 150 prints at 1.5.
			float factor = 100f;
			if (DataConvert.ToInt64(fiche.PupilId, 0L) > 0)
			{
				Pupil pupil = new Pupil(fiche.PupilId.Value);
				Person person = Person.GetFromPupilId(pupil.Id);
				factor = (float)pupil.VisibilityFactor;
				var factorFromWebserver = AppRegistry.Instance.BodyBuilderVisibilityFactor;
				if (factorFromWebserver > factor)
				{
					factor = factorFromWebserver;
				}
				Print(text, factor / 100.0f, string.Format("Ficha de {0}", person.Name));
			}
			else
			{
				Print(text, factor / 100.0f, string.Format("Ficha de {0}", fiche.Name));
			}
		}

		/// <summary>
		/// Prints the frich by pupil id.
		/// </summary>
		/// <param name="pupilId">The pupil id.</param>
		public void PrintByPupilId(long pupilId)
		{
			LoadColumns();
			// Frequency is registered before anything is printed; when consecutive prints are
			// disallowed and this call returns false, the method returns without printing.
			var bIsRegisonCurrent = PupilUtil.RegisterFrequency(pupilId, AppRegistry.Instance.BodyBuilderMainActivityId);
			if (AppRegistry.Instance.DontAllowPupilPrintConsecutive && !bIsRegisonCurrent)
				return;
			Pupil pupil = new Pupil(pupilId);
			long mainActivityId = AppRegistry.Instance.BodyBuilderMainActivityId;
			long employeeId = pupil.TeacherEmployeeId;
			// Enrollment history is updated for the main activity and the pupil's teacher before
			// the sheet is built.
			PupilUtil.UpdateEnrollHistoryWithoutClass(pupilId, mainActivityId, employeeId, Constants.PupilStatus.Normal);
			decimal visibilityFactor = pupil.VisibilityFactor;
			visibilityFactor = pupil.VisibilityFactor;
			var factorFromWebserver = AppRegistry.Instance.BodyBuilderVisibilityFactor;
			if (factorFromWebserver > visibilityFactor)
			{
				visibilityFactor = factorFromWebserver;
			}
			// The larger of the two visibility factors is divided by 100 and used as the font
			// scale; the sheet text is built during this call, before printing.
			Print(GetFicheTextFromPupil(pupilId), (float)(visibilityFactor / 100), "Ficha de " + Person.GetFromPupilId(pupilId).Name);
		}

		/// <summary>
		/// Loads the columns.
		/// </summary>
		private void LoadColumns()
		{
			int nCol;
			// The printer's column count is used when it is reported and non-zero; otherwise the
			// width falls back to 50 columns.
			var result = Devices.Instance.Manager.GetPrinterColumns(AppRegistry.Instance.PrinterFicheName);
			nCol = result.HasValue ? result.GetValueOrDefault() : 0;
			if (nCol == 0)
			{
				nCol = 50;
			}
			_columns = nCol;
		}

		/// <summary>
		/// Prints the specified text.
		/// </summary>
		/// <param name="text">The text.</param>
		public void Print(string text, float fontFactor, string title)
		{
			// Columns are reloaded here as well, so this overload can be called directly with
			// prepared text.
			LoadColumns();
			var printParts = new List<PrintPart>();
			StringBuilder stringBuilder = new StringBuilder();
			using (TextWriter textWriter = new StringWriter(stringBuilder))
			{
				// The expired banner is shown once and its flag cleared right away; the
				// measurement flag is left as it is until the next GetFicheText resets it.
				if (_expiredMessage)
				{
                    textWriter.WriteLine();
					textWriter.WriteLine("<xlarge><b><center>FICHA EXPIRADA</center></b></xlarge>");
					textWriter.WriteLine("<large><b><center>PROCURE SEU PROFESSOR</center></b></large>");
					textWriter.WriteLine();
					_expiredMessage = false;
				}

				// The measurement banner also needs the setting to be enabled at print time, not
				// only when the flag was set.
				if (AppRegistry.Instance.UseMeasurementBehavior && _measurementRequired)
				{
                    textWriter.WriteLine();
					textWriter.WriteLine("<xlarge><b><center>AFERIÇÃO DE CARGAS</center></b></xlarge>");
					textWriter.WriteLine("<large><b><center>PROCURE SEU PROFESSOR</center></b></large>");
					textWriter.WriteLine();
				}

				if (!string.IsNullOrEmpty(_ficheAuxiliaryMessage))
				{
                    textWriter.WriteLine();
					textWriter.WriteLine("<xlarge><b><center>" + _ficheAuxiliaryMessage + "</center></b></xlarge>");
					textWriter.WriteLine();
				}

				textWriter.WriteLine(text);
			}
			var finalText = stringBuilder.ToString();

			// RenderParts fills printParts with styled segments, which PrintManager then sends to
			// the fiche printer with the configured page width.
			RenderParts(printParts, fontFactor, finalText);

			PrintManager.Instance.Print(printParts, title, AppRegistry.Instance.PrinterFicheName, AppRegistry.Instance.PrinterFichePageWidth);
		}

		/// <summary>
		/// Walks the text tag by tag. Each text segment before a tag becomes a PrintPart with the
		/// font state in effect, and the tag then changes the font for the next segment. Table tags
		/// collect td percentages in order into the table's ColPercents.
		/// </summary>
		private void RenderParts(List<PrintPart> printParts, float fontFactor, string text)
		{
			var matches = _TAG_REGEX.Matches(text);
			int pos = 0;
			PrintFont font = new PrintFont();
			PrintTable table = null;
			Queue<decimal> percentileQueue = new Queue<decimal>();
			foreach (Match match in matches)
			{
				// The segment is the text between the end of the previous tag and the start of
				// this one, and may be empty when two tags are next to each other.
				string myStr = text.Substring(pos, match.Index - pos);
				pos = match.Index + match.Length;
				var printPart = new PrintPart { Text = myStr, Font = font };
				printParts.Add(printPart);
				var size = font.Size;
				var isTable = font.IsTable;
				// Each tag starts a new font that copies only Size and IsTable; style bits,
				// centering, table reference and column markers are not copied, and FontFactor
				// goes back to 1.
				font = new PrintFont { Size = size, IsTable = isTable, FontFactor = 1 };
				var tagContent = match.Groups["name"].Value.ToLower().Replace(" ", "");
				switch (tagContent)
				{
					case "b": font.FontStyle |= (int)FontStyle.Bold; break;
					case "/b": font.FontStyle &= ~(int)FontStyle.Bold; break;
					case "u": font.FontStyle |= (int)FontStyle.Underline; break;
					case "/u": font.FontStyle &= ~(int)FontStyle.Underline; break;
					case "i": font.FontStyle |= (int)FontStyle.Italic; break;
					case "/i": font.FontStyle &= ~(int)FontStyle.Italic; break;

					// Only the segment right after "<small>" gets the caller's font factor; size
					// changes stay paired, so "small" then "/small" returns to the earlier size.
					case "small": font.FontFactor = fontFactor; font.Size -= 2; break;
					case "/small": font.Size += 2; break;

					case "large": font.Size += 3; break;
					case "/large": font.Size -= 3; break;

					case "xlarge": font.Size += 10; break;
					case "/xlarge": font.Size -= 10; break;

					case "center": font.IsCenter = true; break;
					case "/center": font.IsCenter = false; break;

					// Starts a new percentage queue and table; "/table" copies the collected
					// percentages in order into ColPercents and clears both.
					case "table":
						percentileQueue = new Queue<decimal>();
						font.Table = table = new PrintTable();
						font.IsTable = true;
						break;
					case "/table":
						table.ColPercents = percentileQueue.ToArray();
						percentileQueue = null;
						font.Table = table = null;
						font.IsTable = false;
						break;
					case "/td":
						font.IsEndCol = true;
						break;
					default:
						// A "td(20%)" tag adds 0.20 to the table's percentages, adds one column
						// and marks the next segment as a column start.
						if (_TD_TAG_REGEX.IsMatch(tagContent))
						{
							var sPercent = _TD_TAG_REGEX.Match(tagContent).Groups["percent"].Value;
							var decPercent = sPercent.To<decimal>() / 100;
							percentileQueue.Enqueue(decPercent);
							table.Cols++;
							font.IsBeginCol = true;
						}
						break;
				}
			}
			// The part after the last tag leaves out the text's final character; in Print that
			// character ends the newline written after the sheet text.
			string lastPart = text.Substring(pos, text.Length - pos - 1);
			var lastPrintPart = new PrintPart { Text = lastPart, Font = font };
			printParts.Add(lastPrintPart);
		}
	}

}
