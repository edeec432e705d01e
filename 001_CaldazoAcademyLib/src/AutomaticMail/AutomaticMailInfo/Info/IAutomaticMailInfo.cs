/*
 * Declares the contract for one automatic mail's settings and text: status, position, send type,
 * email type, titles, subject and content. An implementation is filled from an AutomaticMail data
 * object through Load, builds its MailModelList through MountMailList, and personalizes subject
 * and content by person name.
 */
using System.Collections.Generic;
using Caldazo.Academy.Lib.Controls.AutomaticMail;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Entities.EntityModels;
using Caldazo.Academy.Lib.EnumsUtil;

namespace Caldazo.Academy.Lib.AutomaticMail.AutomaticMailInfo.Info;

public interface IAutomaticMailInfo
{
    int Status { get; set; }
    int Position { get; set; }
    int SendType { get; set; }
    string SendTypeText { get; set; }
    /// <summary>
    /// Only a getter is declared, so callers can change the list's contents but cannot replace the
    /// list itself.
    /// </summary>
    List<MailModel> MailModelList { get;}
    EnumTypeOfEmail TypeOfEmail { get; set; }
    SpecificAutomaticControl SpecificControl { get; set; }
    string Title { get; set; }
    string Subtitle { get; set; }
    string Subject { get; set; }
    string Content { get; set; }
    void MailAdded(SendMail sendMail);
    void Load(Academy.Lib.DataObjects.AutomaticMail automaticMail);
    void MountMailList();
    string GetMailSubjectFromPerson(string personName, string subject);
    string GetMailContentForPupilPerson(string personName, string content);
}
