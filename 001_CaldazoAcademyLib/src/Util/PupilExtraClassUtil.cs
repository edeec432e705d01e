/*
 * Builds a plain-text receipt for a pupil's extra class, either experimental or replacement, sized
 * to a given printer column count. MakeReceiptExtraClassToPrint loads the extra-class record and
 * the academy name. It then has the helpers append their sections, in a fixed order, into one
 * shared StringBuilder: header, pupil header, lesson body, an optional list of the pupil's
 * classes, and a closing separator. Each helper fetches its own related records using the pupil
 * and class ids stored on the extra class, and ends its section with a dash line from ReceiptUtil.
 */
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.DataObjects;
using System.Text;
using System.Linq;
using System;
using System.Data.SqlClient;
using System.Data;

namespace Caldazo.Academy.Lib.Util
{
    public class PupilExtraClassUtil
    {
        /// <summary>
        /// Cria o Recibo da Aula de Reposição ou Aula Experimental
        /// </summary>
        /// <param name="pupilExtraClassId"></param>
        /// <param name="intPrinterColumns"></param>
        public static string MakeReceiptExtraClassToPrint(long pupilExtraClassId, int intPrinterColumns)
        {
            var pupilExtraClass = new PupilExtraClass(pupilExtraClassId);
            // Only the first AcademyInfo row is read, and only for its Name in the header.
            var academyInfo = AcademyInfo.SelectAll(null)[0];
            StringBuilder strBuilder = new StringBuilder();

            // The call order here is the print order, so moving a call moves that section on
            // paper.
            CreateHeader(strBuilder, pupilExtraClass, academyInfo.Name, intPrinterColumns);

            strBuilder.Append(ReceiptUtil.NewLine(1));

            CreatePupilHeader(strBuilder, pupilExtraClass, intPrinterColumns);

            CreateBody(strBuilder, pupilExtraClass, intPrinterColumns);

            // The PupilPrintClassData-style registry flag PrintPupilClassData decides whether the
            // pupil's regular classes are listed. When it is off, the receipt goes straight from
            // the body to the closing separator.
            if (AppRegistry.Instance.PrintPupilClassData)
            {
                strBuilder.Append(ReceiptUtil.ReceiptLine.Create("-", intPrinterColumns));
                strBuilder.Append(ReceiptUtil.NewLine(1));

                CreatePupilBody(strBuilder, pupilExtraClass, intPrinterColumns);

                strBuilder.Append(ReceiptUtil.NewLine(1));
            }

            strBuilder.Append(ReceiptUtil.ReceiptLine.Create("-", intPrinterColumns));
            // The receipt ends with the final dash line followed by three line breaks.
            strBuilder.Append(ReceiptUtil.NewLine(3));
            return strBuilder.ToString();
        }

        /// <summary>
        /// Cria a impresão das turmas do aluno
        /// </summary>
        /// <param name="strBuilder"></param>
        /// <param name="pupilExtraClass"></param>
        /// <param name="intPrinterColumns"></param>
        private static void CreatePupilBody(StringBuilder strBuilder, PupilExtraClass pupilExtraClass, int intPrinterColumns)
        {
            // All inputs for the class list are loaded into memory here: active classes, active
            // scheme links, relation rows, scheme items, and every product and room. They are then
            // joined in LINQ rather than in SQL.
            var pupilClasses = PupilClass.SelectByPupil(pupilExtraClass.PupilId, (int)Constants.PupilClassStatus.Active);
            var pupilSchemes = RelPupilScheme.GetByPupil(pupilExtraClass.PupilId).Where(rps => rps.Status == (int)Constants.ActiveStatus.Active);
            
            var pupilRelClasses = RelPupilClass.SelectByPupil(pupilExtraClass.PupilId);
            var schemeItems = SchemeItem.GetFromPupil(pupilExtraClass.PupilId);
            var products = Product.SelectAll();
            var rooms = Room.SelectAll();

            // Each "into a" wraps the previous pair, hence paths like a.a.a.a.pc. A class survives
            // only if a relation row links it to a scheme item, that item's product exists, and an
            // active pupil scheme has the same SchemeId. Classes whose RoomId matches no room are
            // then dropped. Two active scheme links sharing one SchemeId make the same class
            // appear twice.
            var sta = (from pc in pupilClasses
                       join rpc in pupilRelClasses
                       on pc.Id equals rpc.PupilClassId
                       select new { pc, rpc } into a
                       join si in schemeItems
                       on a.rpc.SchemeItemId equals si.Id
                       select new { a, si } into a
                       join pr in products
                       on a.si.ProductId equals pr.Id
                       select new { a, pr } into a
                       join ac in pupilSchemes
                       on a.a.si.SchemeId equals ac.SchemeId
                       select new { a, ac } into a
                       let firstOrDefault = rooms.FirstOrDefault(r => r.Id == a.a.a.a.pc.RoomId)
                       where firstOrDefault != null
                       select new
                       {
                           // Rows are later sorted by scheme item id, then product description,
                           // then day value.
                           pcDay = a.a.a.a.pc.DayOfWeek,
                           pcTime = string.Format("{0:HH:mm}-{1:HH:mm}", a.a.a.a.pc.InitialTimetable, a.a.a.a.pc.FinalTimetable),
                           pcSchemeItem = a.a.a.si.Id,
                           pcProduct = a.a.pr.Description,
                           pcRoom = firstOrDefault.Description,
                       }).OrderBy(p => p.pcSchemeItem).ThenBy(p => p.pcProduct).ThenBy(p => p.pcDay);

            strBuilder.Append("Turmas do Aluno: ").Append(ReceiptUtil.NewLine());

            // Starting empty means the first row prints a product heading, unless its description
            // is itself empty.
            var productDescription = "";

            foreach (var r in sta)
            {
                // A heading prints only when the product differs from the previous row. Because
                // sorting is by scheme item first, products ordered as item 1 Swim, item 2 Yoga,
                // item 3 Swim print the Swim heading twice.
                if (r.pcProduct != productDescription)
                {
                    strBuilder.Append("Produto: " + r.pcProduct).Append(ReceiptUtil.NewLine());
                    productDescription = r.pcProduct;
                }
                strBuilder.Append("Local: " + r.pcRoom).Append(ReceiptUtil.NewLine());
                // Each class adds a room line and a day/time line, for example a weekday name
                // followed by 08:00-09:00.
                strBuilder.Append(Constants.DaysOfWeekConst.GetNameByValue(r.pcDay) + " - " + r.pcTime).Append(ReceiptUtil.NewLine());
            }

            // With no matching rows, the section is just the "Turmas do Aluno:" title and this
            // separator.
            strBuilder.Append(ReceiptUtil.ReceiptLine.Create("-", intPrinterColumns)).Append(ReceiptUtil.NewLine());

        }

        /// <summary>
        /// Cria o corpo da impressão das aulas extras (Reposição ou Experimental)
        /// </summary>
        /// <param name="strBuilder"></param>
        /// <param name="pupilExtraClass"></param>
        /// <param name="intPrinterColumns"></param>
        private static void CreateBody(StringBuilder strBuilder, PupilExtraClass pupilExtraClass, int intPrinterColumns)
        {
            // The regular class linked to the extra class supplies teacher, room, activity, times
            // and weekday. Only the date comes from the extra-class record itself.
            var pupilClass = new PupilClass(pupilExtraClass.PupilClassId, null);
            var teacher = Person.GetFromEmployeeId(pupilClass.TeacherId);
            strBuilder.Append("Professor: ").Append(teacher.Name).Append(ReceiptUtil.NewLine());
            strBuilder.Append("Local: ").Append(new Room(pupilClass.RoomId).Description).Append(ReceiptUtil.NewLine());
            strBuilder.Append("Atividade: ").Append(new Activity(pupilClass.ActivityId).Name).Append(ReceiptUtil.NewLine());
            // HH:mm gives 24-hour times, so a 14:00 to 15:30 class prints as 14:00-15:30.
            var timetable = string.Format("{0:HH:mm}-{1:HH:mm}", pupilClass.InitialTimetable, pupilClass.FinalTimetable);
            strBuilder.Append("Data: ").Append(pupilExtraClass.ExtraClassesDate.ToShortDateString()).Append(ReceiptUtil.NewLine());
            // The weekday printed is the regular class's scheduled day, not one computed from
            // ExtraClassesDate.
            strBuilder.Append("Dia da Semana: ").Append(Constants.DaysOfWeekConst.GetNameByValue(pupilClass.DayOfWeek)).Append(ReceiptUtil.NewLine());
            strBuilder.Append("Horário: ").Append(timetable).Append(ReceiptUtil.NewLine());
            // IsPaid is numeric: any value above zero prints "Sim", and zero or less prints "Não".
            strBuilder.Append("Aula Paga: ").Append(pupilExtraClass.IsPaid > 0 ? "Sim" : "Não").Append(ReceiptUtil.NewLine());
            strBuilder.Append(ReceiptUtil.ReceiptLine.Create("-", intPrinterColumns)).Append(ReceiptUtil.NewLine());
        }

        /// <summary>
        /// Cria o cabeçalho da impressão do nome do aluno e código
        /// </summary>
        /// <param name="strBuilder"></param>
        /// <param name="pupilExtraClass"></param>
        /// <param name="intPrinterColumns"></param>
        private static void CreatePupilHeader(StringBuilder strBuilder, PupilExtraClass pupilExtraClass, int intPrinterColumns)
        {
            // The pupil is looked up by PupilId, and the name and code lines come before the
            // lesson details.
            var pupil = Person.GetFromPupilId(pupilExtraClass.PupilId);
            strBuilder.Append("Aluno: ").Append(pupil.Name).Append(ReceiptUtil.NewLine());
            strBuilder.Append("Código: ").Append(pupil.Code).Append(ReceiptUtil.NewLine());
            strBuilder.Append(ReceiptUtil.ReceiptLine.Create("-", intPrinterColumns)).Append(ReceiptUtil.NewLine());
        }

        /// <summary>
        /// Cria o cabeçalho do cupom (Nome da Empresa e o Cupom ou Aula)
        /// </summary>
        /// <param name="sbText"></param>
        /// <param name="pupilExtraClass"></param>
        /// <param name="academyName"></param>
        /// <param name="intPrinterColumns"></param>
        private static void CreateHeader(StringBuilder sbText, PupilExtraClass pupilExtraClass, string academyName, int intPrinterColumns)
        {
            
            sbText.Append(academyName).Append(ReceiptUtil.NewLine());
            // Reason is cast to the enum. Any value other than Experimental or Replacement adds no
            // title line, leaving only the academy name above the separator.
            switch ((Constants.ExtraClassesReasons)pupilExtraClass.Reason)
            {
                case Constants.ExtraClassesReasons.Experimental:
                    sbText.Append("Aula experimental").Append(ReceiptUtil.NewLine());
                    break;
                case Constants.ExtraClassesReasons.Replacement:
                    sbText.Append("Reposição").Append(ReceiptUtil.NewLine());
                    break;
            }

            sbText.Append(ReceiptUtil.NewLine());
            // The header closes with a blank line, the dash separator and two more line breaks.
            sbText.Append(ReceiptUtil.ReceiptLine.Create("-", intPrinterColumns)).Append(ReceiptUtil.NewLine()).Append(ReceiptUtil.NewLine());
        }

        /// <summary>
        /// Retorna o Enum do dia da semana
        /// </summary>
        /// <param name="day"></param>
        /// <returns></returns>
        private static Constants.DaysOfWeek GetDayOfWeek(int day)
        {
            // 0 through 5 map to Sunday through Friday. Every other value, including 6, 7 or a
            // negative number, falls through to Saturday.
            switch (day)
            {
                case 0:
                    return Constants.DaysOfWeek.Sunday;

                case 1:
                    return Constants.DaysOfWeek.Monday;

                case 2:
                    return Constants.DaysOfWeek.Tuesday;

                case 3:
                    return Constants.DaysOfWeek.Wednesday;

                case 4:
                    return Constants.DaysOfWeek.Thursday;

                case 5:
                    return Constants.DaysOfWeek.Friday;
                default:
                    return Constants.DaysOfWeek.Saturday;
            }
        }
    }
}
