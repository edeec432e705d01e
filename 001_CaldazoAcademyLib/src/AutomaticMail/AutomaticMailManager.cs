/*
 * Queues outgoing mails for every automatic mail kind defined in the assembly of
 * IAutomaticMailInfo. It finds each concrete implementing type by reflection, creates it with its
 * parameterless constructor and has it load its stored AutomaticMail settings, skipping kinds with
 * no stored record or a nonzero Status. For each mail model of an enabled kind, the pupil's last
 * MailHistory of that kind decides whether to send again. A mail that is sent gets a SendMail row
 * followed by a MailHistory row, and that history row drives the next run's decision.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Caldazo.Academy.Lib.AutomaticMail.AutomaticMailInfo.Info;
using Caldazo.Academy.Lib.DataObjects;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.AutomaticMail
{
  public class AutomaticMailManager : SingletonPattern<AutomaticMailManager>
  {
    public void MakeAutomaticMails()
    {
      var assembly = Assembly.GetAssembly(typeof (IAutomaticMailInfo));

      var interfaceType = typeof (IAutomaticMailInfo);

      var types = from p in assembly.GetTypes()
                  where interfaceType.IsAssignableFrom(p) && !p.IsInterface
                  select p;

      foreach (Type type in types)
      {
        var mailInfo = Activator.CreateInstance(type) as IAutomaticMailInfo;

        if (mailInfo == null)
          continue;

        var AutomatedMail = new Lib.DataObjects.AutomaticMail(mailInfo.TypeOfEmail);

        mailInfo.Load(AutomatedMail);

        // Status 0 means enabled, since the settings page stores the inverse of its Active
        // checkbox.
        if (AutomatedMail.Id <= 0 || mailInfo.Status != 0)
          continue;

        foreach (var mailModel in mailInfo.MailModelList)
        {
          var lastMailHistory = MailHistory.GetLastHistoryFromPupilIdAndType(mailModel.PupilId, DataConvert.ToInt16(mailInfo.TypeOfEmail));

          // With a previous history: birthday and never-assessed mails resend only when the last
          // one is from an earlier year. Expired-assessment mails resend when the last one is not
          // from today. Every other kind is never sent twice to the same pupil.
          if (lastMailHistory.Id != 0)
          {
            //caso seja aniversario manda apenas uma vez por aluno por ano
            if (lastMailHistory.HistoryDate.Year >= DateTime.Now.Year ||
                (mailInfo.TypeOfEmail != EnumsUtil.EnumTypeOfEmail.PupilInactiveBirthday &&
                mailInfo.TypeOfEmail != EnumsUtil.EnumTypeOfEmail.PupilPhysicalAssesmentNever))
            {
              //caso seja vencimento de avaliacao fisica email eh mandado apenas uma por dia para cada aluno
              if (mailInfo.TypeOfEmail != EnumsUtil.EnumTypeOfEmail.PupilPhysicalAssesmentExpired || lastMailHistory.HistoryDate.Date == DateTime.Now.Date)
                continue;
            }
          }

          var send = new SendMail
          {
            Content = mailModel.Content,
            HostName = System.Net.Dns.GetHostName(),
            Subject = mailModel.Subject,
            PersonId = mailModel.PersonId
          };

          // These values match the settings page combo tags. Any other value leaves MailTo unset.
          switch (mailInfo.SendType)
          {
            case 0:
              send.MailTo = mailModel.PersonEmail;
              break;
            case 1:
              send.MailTo = mailInfo.SendTypeText;
              break;
            case 2:
              send.MailTo = mailModel.PersonEmail;
              send.MailCc = mailInfo.SendTypeText;
              break;
          }

          send.MailType = (short)mailInfo.TypeOfEmail;

          send.Insert();

          var mailHist = new MailHistory()
          {
            PupilId = mailModel.PupilId,
            HistoryDate = DateTime.Now,
            MailHistoryType = (int)mailInfo.TypeOfEmail
          };
          
          // Logging the send here is what lets later runs skip this pupil and kind.
          mailHist.Insert();
        }
      }
    }
  }
}
