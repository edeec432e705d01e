/*
 * Describes the automatic email for pupils with status Normal who have never had a physical
 * assessment, as selected by GetByNeverPhysicalAssessment. Load copies the stored text, send
 * settings and StringConfig into the object and its PhysicalAssesmentNeverMailControl. On its
 * first read, MailModelList calls MountMailList. That method keeps only people with a valid
 * address and fills the student and academy placeholders into copies of Content and Subject.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caldazo.Academy.Lib.Controls.AutomaticMail;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Entities.EntityModels;
using Caldazo.Academy.Lib.Entities.EntityQueries;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.Lib.AutomaticMail.AutomaticMailInfo.Info
{
    public class PhysicalAssesmentEmailNeverInfo : IAutomaticMailInfo
    {
        public PhysicalAssesmentEmailNeverInfo()
        {
            Title = "Email para quem nunca fez avaliação física";
            Subtitle = "Configurar E-mail";
            Content = "Aqui está o conteúdo";
            Subject = "Faça sua avaliação física!";
            TypeOfEmail = EnumTypeOfEmail.PupilPhysicalAssesmentNever;

            SpecificControl = new PhysicalAssesmentNeverMailControl();
        }

        /// <summary>
        /// Null until the list is built; assigning null makes the next read of MailModelList
        /// rebuild it.
        /// </summary>
        private List<MailModel> _mailModelList;

        public int Status { get; set; }

        public int Position { get; set; }

        public int SendType { get; set; }

        public string SendTypeText { get; set; }

        public List<MailModel> MailModelList
        {
            get
            {
                if (_mailModelList.IsNull())
                    MountMailList();

                return _mailModelList;
            }
            set
            {
                _mailModelList = value;
            }
        }

        public EnumTypeOfEmail TypeOfEmail { get; set; }

        public SpecificAutomaticControl SpecificControl { get; set; }

        public string Title { get; set; }

        public string Subtitle { get; set; }

        public string Subject { get; set; }

        public string Content { get; set; }

        public void MailAdded(SendMail sendMail)
        {
        }

        public void Load(Lib.DataObjects.AutomaticMail automaticMail)
        {
            Content = automaticMail.Content;
            Subject = automaticMail.Subject;
            Status = automaticMail.Status;
            SendType = automaticMail.SendType;
            SendTypeText = automaticMail.SendTypeText;
            SpecificControl.StringConfig = automaticMail.StringConfig;
        }

        public void MountMailList()
        {
            // Assigned before the query runs, so if the query throws, the field stays an empty
            // list and later reads of MailModelList return that list without rebuilding.
            _mailModelList = new List<MailModel>();

            // Only the pupil status is passed here; the control's configuration is not used by
            // this query.
            var result = PersonQueries.GetByNeverPhysicalAssessment(EnumPupilStatus.Normal);

            var partialList =
                result
                    .Where(per => PersonUtil.VerifyEmail(per.Mail))
                    .Select(per => new MailModel
                    {
                        PersonName = per.Name,
                        PersonEmail = per.Mail,
                        PersonId = per.PersonId,
                        Content = Content,
                        Subject = Subject,
                        PupilId = per.PupilId
                    });

            // Replaces the empty list with the query results; these models start with the
            // unpersonalised Content and Subject.
            _mailModelList = partialList.ToList();

            foreach (MailModel _mailModel in _mailModelList)
            {
                _mailModel.Content = GetMailContentForPupilPerson(_mailModel.PersonName, _mailModel.Content);
                // The subject is passed through the content method, which makes the same
                // replacements as GetMailSubjectFromPerson.
                _mailModel.Subject = GetMailContentForPupilPerson(_mailModel.PersonName, _mailModel.Subject);
            }
        }

        public string GetMailSubjectFromPerson(string personName, string subject)
        {
            string subjectModified = subject.Replace("$NOME_DO_ALUNO$", personName).
                Replace("$NOME_DA_ACADEMIA$", AcademyInfo.SelectAll()[0].Name);

            return subjectModified;
        }

        public string GetMailContentForPupilPerson(string personName, string content)
        {
            // Example: "Faça sua avaliação, $NOME_DO_ALUNO$" with personName "Ana" gives "Faça sua
            // avaliação, Ana". The academy name comes from the first AcademyInfo row, so at least
            // one row must exist.
            string modifiedContent = content.Replace("$NOME_DO_ALUNO$", personName).
                Replace("$NOME_DA_ACADEMIA$", AcademyInfo.SelectAll()[0].Name);

            return modifiedContent;
        }
    }
}
