/*
 * Deletes a sent-mail record along with its attachment links. For each link, the stored file is
 * removed first when its mode is 0, then the link row is removed, and finally the mail record
 * itself. Any exception goes to the treatment singleton and is not rethrown. A failure therefore
 * skips the remaining deletions, and the caller is not told.
 */
using System;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.DataObjects;
using System.Collections.Generic;

namespace Caldazo.Academy.Lib.Util
{
    public class SendMailUtil
    {
        public static void Delete(long sendMailId)
        {
            // Cria um objeto SendMail recuperado
            try
            {
                SendMail sendMail = new SendMail(sendMailId);
                List<RelSendMailFileStore> lstRelSendMailFiles = RelSendMailFileStore.SelectBySendMail(sendMailId);
                lstRelSendMailFiles.ForEach(relSendMailFile =>
                {
                    Filestore fileStore = new Filestore(relSendMailFile.FilestoreId);
                    // Files in any mode other than 0 are left in storage; only their link is
                    // deleted.
                    if (fileStore.FileStoreMode == 0)
                    {
                        fileStore.Delete();
                    }
                    relSendMailFile.Delete();
                });
                sendMail.Delete();
            }
            catch (Exception error)
            {
                SingletonPattern<IntelliTreatment>.Instance.Treat(error);
            }
        }
    }
}
