using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    /// <summary>
    /// SEND_MAIL.MAIL_TYPE of the mails the academy writes itself; the pupil mail types are in
    /// EnumTypeOfEmail, whose "Outros" is the same code.
    /// </summary>
    public enum EnumMailType
    {
        [Description("Outros")]
        AcademyFromApp = -1
    }
}
