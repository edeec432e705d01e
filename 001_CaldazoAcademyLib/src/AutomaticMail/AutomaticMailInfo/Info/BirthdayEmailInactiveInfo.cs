/*
 * Describes the automatic email sent to pupils with status Off, as returned by
 * GetPupilPersonByStatus for today's date. Load copies the stored text and send settings into the
 * object. The first read of MailModelList then builds one MailModel for each pupil with a valid
 * address, with the student and academy placeholders filled in. Content and Subject are copied
 * into the models when the list is built, so Load has to run before that first read.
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
    public class BirthdayEmailInactiveInfo : IAutomaticMailInfo
    {
        /// <summary>
        /// Null until the list is first built; setting MailModelList to null makes the next read
        /// rebuild it.
        /// </summary>
        private List<MailModel> _mailModelList;

        public BirthdayEmailInactiveInfo()
        {
            Title = "Email para Aniversariantes Inativos";
            Subtitle = "Configurar E-mail";
            Content = "Aqui está o conteúdo";
            Subject = "Parabéns Fulano!";
            TypeOfEmail = EnumTypeOfEmail.PupilInactiveBirthday;
            SpecificControl = new BirthdayInactiveMailControl();
        }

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

        /// <summary>
        /// Does nothing for this mail type.
        /// </summary>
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
        }

        public void MountMailList()
        {
            // DateTime.Now.Date drops the time of day, so every call made on the same day passes
            // the same value.
            var result = PersonQueries.GetPupilPersonByStatus(EnumPupilStatus.Off, DateTime.Now.Date);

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

            _mailModelList = partialList.ToList();

            foreach (MailModel _mailModel in _mailModelList)
            {
                _mailModel.Content = GetMailContentForPupilPerson(_mailModel.PersonName, _mailModel.Content);
                // The subject also goes through GetMailContentForPupilPerson, which makes the same
                // two replacements as GetMailSubjectFromPerson.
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
            // Example: "Parabéns $NOME_DO_ALUNO$!" with personName "Ana" becomes "Parabéns Ana!".
            // Each call reads the academy name from the first AcademyInfo row, so at least one row
            // must exist, and content must not be null.
            string modifiedContent = content.Replace("$NOME_DO_ALUNO$", personName).
                Replace("$NOME_DA_ACADEMIA$", AcademyInfo.SelectAll()[0].Name);

            return modifiedContent;
        }
    }
}
