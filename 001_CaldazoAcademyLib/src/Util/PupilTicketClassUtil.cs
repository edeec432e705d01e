/*
 * Builds plain-text receipt tickets for a pupil's class enrolments, sized to a printer's column
 * width. Two public entry points exist: one for a single class and one for a list of pupil–class
 * links. Each entry point appends sections to a shared StringBuilder in a fixed order (optional
 * header, pupil block, body, closing separator) and returns the finished string. Every section
 * ends with a dashed line that is as wide as the printer has columns.
 */
using System;
using System.Collections.Generic;
using ControlsLib.Date;
using Caldazo.Academy.Lib.DataObjects;
using System.Linq;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.Util
{
    class PupilTicketClassUtil
    {
        /// <summary>
        /// Section order is header, blank line, pupil block, class body, then three blank lines, a
        /// separator and three more blank lines. The trailing space after the cut line serves as
        /// paper feed.
        /// </summary>
        public static string MakeReceiptTicketClassToPrint(long pupilId, long pupilClassId, int printerColumns, bool isReserve = true, bool needSign = false)
        {
            PupilClass pupilClass = new PupilClass(pupilClassId);
            Pupil pupil = new Pupil(pupilId);
            // The first AcademyInfo record supplies the name in the header, so at least one record
            // must exist.
            AcademyInfo academyInfo = AcademyInfo.SelectAll()[0];

            StringBuilder strText = new StringBuilder();

            CreateHeader(strText, pupilClass, pupil, academyInfo.Name, printerColumns, isReserve);
            strText.Append(ReceiptUtil.NewLine(1));

            CreatePupilHeader(strText, pupil, printerColumns);
            CreateBody(strText, pupilClass, printerColumns, needSign);

            strText.Append(ReceiptUtil.NewLine(3));
            strText.Append(ReceiptUtil.ReceiptLine.Create("-", printerColumns));
            strText.Append(ReceiptUtil.NewLine(3));

            return strText.ToString();
        }

        /// <summary>
        /// Prints teacher, room, activity, weekday and time range for one class. Names and
        /// descriptions are loaded by ID on each call.
        /// </summary>
        private static void CreateBody(StringBuilder strBuilder, PupilClass pupilClass, int intPrinterColumns, bool needSign = false)
        {
            Person teacher = Caldazo.Academy.Lib.DataObjects.Person.GetFromEmployeeId(pupilClass.TeacherId);
            strBuilder.Append("Professor: ").Append(teacher.Name).Append(ReceiptUtil.NewLine());
            strBuilder.Append("Local: ").Append(new Room(pupilClass.RoomId).Description).Append(ReceiptUtil.NewLine());
            strBuilder.Append("Atividade: ").Append(new Activity(pupilClass.ActivityId).Name).Append(ReceiptUtil.NewLine());

            // Times are formatted as hours and minutes, e.g. "08:00-09:00".
            string strHorario = string.Format("{0:HH:mm}-{1:HH:mm}", pupilClass.InitialTimetable, pupilClass.FinalTimetable);

            strBuilder.Append("Dia: ").Append(DateTimeUtil.ReplaceNumberToDayOfWeek(pupilClass.DayOfWeek)).Append(ReceiptUtil.NewLine());
            strBuilder.Append("Horário: ").Append(strHorario).Append(ReceiptUtil.NewLine());

            // The signature lines go inside the body, before its closing separator.
            if(needSign == true)
            {
                strBuilder.Append("Ass: ").Append(ReceiptUtil.NewLine());
                strBuilder.Append("Atendente: ").Append(ReceiptUtil.NewLine());
            }

            strBuilder.Append(ReceiptUtil.ReceiptLine.Create("-", intPrinterColumns)).Append(ReceiptUtil.NewLine());
        }

        /// <summary>
        /// Lists several enrolments and merges those that share class code, activity, room,
        /// teacher, reserve date and scheme item into one block. A block has one day/time line per
        /// class. Example: two links for code "A1" with the same teacher, room, activity, date and
        /// scheme item, on weekdays 4 and 2, print one block with the day 2 line before the day 4
        /// line.
        /// </summary>
        private static void CreateProgrammedBody(StringBuilder strBuilder, List<RelPupilClass> lstRelPupilClass, int intPrinterColumns)
        {
            List<PupilClassModel> lstModel = new List<PupilClassModel>();

            foreach (RelPupilClass relPupilClass in lstRelPupilClass)
            {
                PupilClassModel model = new PupilClassModel();
                model.PupilClass = new PupilClass(relPupilClass.PupilClassId);
                model.ReserveDate = relPupilClass.ReserveDate;
                model.SchemeItemId = relPupilClass.SchemeItemId;
                lstModel.Add(model);
            }

            // Groups are ordered by reserve date, newest first, and then by scheme item ID
            // ascending.
            var lstGroup = lstModel
            .GroupBy(p => new { p.PupilClass.Code, p.PupilClass.ActivityId, p.PupilClass.RoomId, p.PupilClass.TeacherId, p.ReserveDate, p.SchemeItemId })
            .Select(g => new { Data = g.Key, PupilClasses = g.ToList() })
            .OrderByDescending(i => i.Data.ReserveDate)
            .ThenBy(i => i.Data.SchemeItemId);

            foreach (var group in lstGroup)
            {
                // ReserveDate falls back to DateTime.MinValue, and the re-enrolment test below
                // compares against that value.
                DateTime reserveDate = DataConvert.ToDateTime(group.Data.ReserveDate, DateTime.MinValue);
                // Label choice: a reserve date in the future prints the reservation deadline. A
                // scheme item of -10 with no date prints re-enrolment. Anything else, including a
                // reserve date already past, prints "previous class".
                if (reserveDate > DateTime.Now)
                {
                    strBuilder.Append("(RESERVA ATÉ: ").Append(reserveDate.ToShortDateString()).Append(")").Append(ReceiptUtil.NewLine());
                }
                else if (group.Data.SchemeItemId == -10 && reserveDate == DateTime.MinValue)
                {
                    strBuilder.Append("(REMATRÍCULA)").Append(ReceiptUtil.NewLine());
                }
                else
                {
                    strBuilder.Append("(TURMA ANTERIOR)").Append(ReceiptUtil.NewLine());
                }
                Person teacher = Caldazo.Academy.Lib.DataObjects.Person.GetFromEmployeeId(group.Data.TeacherId);
                strBuilder.Append("Codigo da Turma: ").Append(group.Data.Code).Append(ReceiptUtil.NewLine());
                strBuilder.Append("Professor: ").Append(teacher.Name).Append(ReceiptUtil.NewLine());
                strBuilder.Append("Local: ").Append(new Room(group.Data.RoomId).Description).Append(ReceiptUtil.NewLine());
                strBuilder.Append("Atividade: ").Append(new Activity(group.Data.ActivityId).Name).Append(ReceiptUtil.NewLine());

                foreach (PupilClassModel model in group.PupilClasses.OrderBy(d => d.PupilClass.DayOfWeek))
                {
                    string strHorario = string.Format("{0:HH:mm}-{1:HH:mm}", model.PupilClass.InitialTimetable, model.PupilClass.FinalTimetable);
                    strBuilder.Append("Dia: ").Append(DateTimeUtil.ReplaceNumberToDayOfWeek(model.PupilClass.DayOfWeek));
                    strBuilder.Append(" / Horário: ").Append(strHorario).Append(ReceiptUtil.NewLine());
                }
                strBuilder.Append(ReceiptUtil.ReceiptLine.Create("-", intPrinterColumns)).Append(ReceiptUtil.NewLine());
            }
        }

        /// <summary>
        /// Looks up the person record from the pupil ID and prints the name and person code.
        /// </summary>
        private static void CreatePupilHeader(StringBuilder strBuilder, Pupil pupil, int intPrinterColumns)
        {
            Person person = Person.GetFromPupilId(pupil.Id);
            strBuilder.Append("Aluno: ").Append(person.Name).Append(ReceiptUtil.NewLine());
            strBuilder.Append("Código: ").Append(person.Code).Append(ReceiptUtil.NewLine());
            strBuilder.Append(ReceiptUtil.ReceiptLine.Create("-", intPrinterColumns)).Append(ReceiptUtil.NewLine());
        }

        /// <summary>
        /// Prints the academy name, then "Reserva" or "Comprovante", then a separator with blank
        /// lines around it.
        /// </summary>
        private static void CreateHeader(StringBuilder sbText, PupilClass pupilClass, Pupil pupil, string academyName, int intPrinterColumns, bool isReserve = true)
        {
            // The -1000 and null arguments are passed as given. A returned Id above zero means a
            // link row was found.
            RelPupilClass relPupilClass = RelPupilClass.SelectByPupilAndClass(pupil.Id, pupilClass.Id, -1000, null);
            string reserveDate = "";
            if (relPupilClass.Id > 0)
            {
                // The validity date is added only when a link exists and its reserve date is later
                // than MinValue. Otherwise reserveDate stays empty and the header prints just
                // "Reserva".
                if (relPupilClass.ReserveDate.ToDateTime() > DateTime.MinValue)
                {
                    reserveDate = relPupilClass.ReserveDate.ToShortDateString();
                }
            }
            sbText.Append(academyName).Append(ReceiptUtil.NewLine());
            if (isReserve == true)
            {
                sbText.Append("Reserva");
                if(reserveDate != "")
                {
                    sbText.Append(" válida até " + reserveDate);
                }
            }
            else
            {
                sbText.Append("Comprovante");
            }            
            sbText.Append(ReceiptUtil.NewLine());
            sbText.Append(ReceiptUtil.NewLine());
            sbText.Append(ReceiptUtil.ReceiptLine.Create("-", intPrinterColumns)).Append(ReceiptUtil.NewLine()).Append(ReceiptUtil.NewLine());
        }

        /// <summary>
        /// Only the first link's pupil is used for the pupil block, so the list must not be empty
        /// (First throws on an empty sequence). Every entry is expected to belong to that pupil.
        /// This receipt has no academy header and starts with a blank line.
        /// </summary>
        public static string MakeReceiptProgrammedTicketClassToPrint(List<RelPupilClass> lstRelPupilClasses, int printerColumns, bool needSign = false)
        {
            Pupil pupil = new Pupil(lstRelPupilClasses.First().PupilId);
            AcademyInfo academyInfo = AcademyInfo.SelectAll()[0];

            StringBuilder strText = new StringBuilder();


            strText.Append(ReceiptUtil.NewLine(1));
            CreatePupilHeader(strText, pupil, printerColumns);
            CreateProgrammedBody(strText, lstRelPupilClasses, printerColumns);
            if (needSign == true)
            {
                // The signature lines come after all class blocks, so there is one signature per
                // receipt rather than one per class.
                CreateProgrammedFooter(strText, printerColumns);
            }
            strText.Append(ReceiptUtil.NewLine(3));
            strText.Append(ReceiptUtil.ReceiptLine.Create("-", printerColumns));
            strText.Append(ReceiptUtil.NewLine(3));

            return strText.ToString();
        }

        private static void CreateProgrammedFooter(StringBuilder strBuilder, int intPrinterColumns)
        {
            strBuilder.Append("Ass: ").Append(ReceiptUtil.NewLine());
            strBuilder.Append("Atendente: ").Append(ReceiptUtil.NewLine());
            strBuilder.Append(ReceiptUtil.ReceiptLine.Create("-", intPrinterColumns)).Append(ReceiptUtil.NewLine());
        }

        #region internal class

        /// <summary>
        /// Pairs a loaded class with its link's reserve date and scheme item so that
        /// CreateProgrammedBody can group and sort on them.
        /// </summary>
        public class PupilClassModel
        {
            public PupilClass PupilClass { get; set; }
            public DateTime ReserveDate { get; set; }
            public long SchemeItemId { get; set; }
        }

        #endregion
    }
}
