/*
 * Describes the automatic email for pupils with status Normal whose physical assessment is close
 * to expiring. Load copies the stored text and send settings into the object and hands
 * StringConfig to its PhysicalAssesmentMailControl. MountMailList then calls
 * GetByPhysicalAssessmentExpired with that control's DaysToExpireAssessment and builds one
 * personalised MailModel for each pupil with a valid address. MailModelList builds this list on
 * its first read, so Load must come first for the configured text and day count to take effect.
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
    public class PhysicalAssesmentEmailExpiredInfo : IAutomaticMailInfo
    {
        public PhysicalAssesmentEmailExpiredInfo()
        {
            Title = "Email para avaliação física perto do vencimento";
            Subtitle = "Configurar E-mail";
            Content = "Aqui está o conteúdo";
            Subject = "Sua avaliação está vencendo!";
            TypeOfEmail = EnumTypeOfEmail.PupilPhysicalAssesmentExpired;

            SpecificControl = new PhysicalAssesmentMailControl();
        }

        /// <summary>
        /// Built once by MountMailList; setting it to null forces a rebuild on the next read.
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
            // The configuration reaches the control before any list is built, and MountMailList
            // reads its day count from this same control.
            SpecificControl.StringConfig = automaticMail.StringConfig;
        }

        public void MountMailList()
        {
            var result =
                PersonQueries.GetByPhysicalAssessmentExpired(EnumPupilStatus.Normal, ((PhysicalAssesmentMailControl)SpecificControl).DaysToExpireAssessment);
            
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

            // ToList runs the query and the filter once; the loop below then edits those models in
            // place.
            _mailModelList = partialList.ToList();

            foreach (MailModel _mailModel in _mailModelList)
            {
                _mailModel.Content = GetMailContentForPupilPerson(_mailModel.PersonName, _mailModel.Content);
                // The subject goes through the content method too, since both methods make the
                // same two replacements.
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
            // Replaces every occurrence of each placeholder. The academy name comes from the first
            // AcademyInfo row, which must exist.
            string modifiedContent = content.Replace("$NOME_DO_ALUNO$", personName).
                Replace("$NOME_DA_ACADEMIA$", AcademyInfo.SelectAll()[0].Name);

            return modifiedContent;
        }
    }
}
