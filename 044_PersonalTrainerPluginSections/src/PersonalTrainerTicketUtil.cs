/*
 * Produces the plain-text receipt for a personal trainer ticket, ready to print. A header with the
 * academy name is followed by the trainer's name and code, then the ticket period, the credits
 * used and the pupils who logged a lesson in that period. The three parts are added to one
 * StringBuilder in a fixed order. The printer column count only sets the width of the dash
 * separator lines.
 */
using System.Drawing.Printing;
using System.Linq;
using System.Text;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Util;

namespace PersonalTrainerPlugin.Sections
{
    /// <summary>
    /// Static helpers that turn a stored ticket into receipt text; the class has no state.
    /// </summary>
    class PersonalTrainerTicketUtil
    {
        /// <summary>
        /// Cria um recibo de aulas de personal trainer para impressão
        /// </summary>
        /// <param name="persontrainerTicketId">Localizador do recibo</param>
        /// <param name="intPrinterColumns">Total de colunas que a impressora suporta</param>
        /// <returns> Retorna o texto com as quebras de linha, formatado.</returns>
        public static string MakeReceiptToPrint(long persontrainerTicketId, int intPrinterColumns)
        {


            var personaltrainerTicket = new PersonalTrainerTicket(persontrainerTicketId);
            // Takes the first AcademyInfo record as the source of the academy name; the indexer
            // needs at least one record to exist.
            var academyInfo = AcademyInfo.SelectAll()[0];


            var stringBuilder = new StringBuilder();

            CreateHeader(stringBuilder, personaltrainerTicket, academyInfo.Name, intPrinterColumns);
            stringBuilder.Append(ReceiptUtil.NewLine(1));
            CreatePersonalTrainerHeader(stringBuilder, personaltrainerTicket, intPrinterColumns);
            CreateBody(stringBuilder, personaltrainerTicket, intPrinterColumns);

            // Closes with three blank lines, a full-width dash line and three more blank lines, so
            // the last text stands clear of the edge.
            stringBuilder.Append(ReceiptUtil.NewLine(3));
            stringBuilder.Append(ReceiptUtil.ReceiptLine.Create("-", intPrinterColumns));
            stringBuilder.Append(ReceiptUtil.NewLine(3));

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Lessons are looked up by the trainer id and the ticket's start and end dates, so the
        /// pupil list covers the same window as the printed period.
        /// </summary>
        private static void CreateBody(StringBuilder strBuilder, PersonalTrainerTicket personalTrainerTicket, int intPrinterColumns)
        {
            strBuilder.Append("Inicio do período: ").Append(personalTrainerTicket.StartDate.ToString("dd/MM/yyyy HH:mm")).Append(ReceiptUtil.NewLine());
            strBuilder.Append("Término do período: ").Append(personalTrainerTicket.EndDate.ToString("dd/MM/yyyy HH:mm")).Append(ReceiptUtil.NewLine());
            strBuilder.Append(ReceiptUtil.NewLine());
            strBuilder.Append("Créditos Consumidos : ").Append(personalTrainerTicket.Credits).Append(ReceiptUtil.NewLine());

            var lessons = PersonalLesson.Select(personalTrainerTicket.PersonalTrainerId, personalTrainerTicket.StartDate, personalTrainerTicket.EndDate);


            // With no lessons in the period, the pupil heading is left out altogether.
            if (lessons.Any())
            {
                strBuilder.Append(ReceiptUtil.NewLine());
                strBuilder.Append(ReceiptUtil.NewLine());
                strBuilder.Append("Alunos que registraram Aula: ").Append(ReceiptUtil.NewLine());
                strBuilder.Append(ReceiptUtil.NewLine());

                foreach (var lesson in lessons)
                {
                    var pupil = Person.GetFromPupilId(lesson.PupilId);
                    // Pupil codes are padded to six digits, so code 42 prints as "000042",
                    // followed by two spaces and the name.
                    strBuilder.Append(pupil.Code.ToString("d6")).Append("  ").Append(pupil.Name).Append(ReceiptUtil.NewLine());
                }

            }
        }

        /// <summary>
        /// Looks up the trainer's person record to get the name and code, then ends the block with
        /// a full-width dash line.
        /// </summary>
        private static void CreatePersonalTrainerHeader(StringBuilder strBuilder, PersonalTrainerTicket personalTrainerTicket, int intPrinterColumns)
        {
            var personalTrainer = Person.GetFromPersonalTrainerId(personalTrainerTicket.PersonalTrainerId);

            strBuilder.Append("Personal Trainer: ").Append(personalTrainer.Name).Append(ReceiptUtil.NewLine());
            strBuilder.Append("Código: ").Append(personalTrainer.Code).Append(ReceiptUtil.NewLine());
            strBuilder.Append(ReceiptUtil.ReceiptLine.Create("-", intPrinterColumns)).Append(ReceiptUtil.NewLine());
        }


        private static void CreateHeader(StringBuilder sbText, PersonalTrainerTicket personaltrainerTicket, string academyName, int intPrinterColumns)
        {


            sbText.Append(academyName).Append(ReceiptUtil.NewLine());
            sbText.Append("Aulas de Personal Trainer").Append(ReceiptUtil.NewLine());
            sbText.Append(ReceiptUtil.NewLine());
            // The separator is followed by two line breaks: one ends the dash line and the other
            // leaves a blank line.
            sbText.Append(ReceiptUtil.ReceiptLine.Create("-", intPrinterColumns)).Append(ReceiptUtil.NewLine()).Append(ReceiptUtil.NewLine());

        }
    }
}
