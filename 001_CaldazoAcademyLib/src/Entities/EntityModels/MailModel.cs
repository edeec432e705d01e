/*
 * Carries one mail's data: the recipient's address and name, a person id and a pupil id, and the
 * subject and content.
 */
namespace Caldazo.Academy.Lib.Entities.EntityModels
{
    public class MailModel
    {
        #region Properties

        public string PersonEmail { get; set; }
        public long PersonId { get; set; }
        public long PupilId { get; set; }
        public string Subject { get; set; }
        public string Content { get; set; }
        public string PersonName { get; set; }

        #endregion
    }
}
