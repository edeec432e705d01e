/*
 * Keeps stored files in a FileStore folder under the work directory, writing a file's bytes from
 * its Filestore record the first time it is asked for. It also rewrites HTML img sources to point
 * at those copies, either as local paths or as mail attachments. ConvertHtmlToPdf renders HTML to
 * PDF bytes with Pechkin.
 */
using System;
using System.IO;
using System.Net.Mail;
using Caldazo.Academy.Lib.DataObjects;
using HtmlAgilityPack;
using TalnoZa.Patterns;
using Pechkin;

namespace Caldazo.Academy.Lib.Util
{
    public class FileStoreUtil
    {
        /// <summary>
        /// The folder is created on demand. A copy that already exists locally is returned without
        /// reading the store again.
        /// </summary>
        public static string GetLocalPath(string fileName)
        {
            var localFolder = SingletonPattern<AllThingsManager>.Instance.WorkDirectory + "FileStore";

            if (!Directory.Exists(localFolder))
            {
                Directory.CreateDirectory(localFolder);
            }

            var localPath = localFolder + "\\" + fileName;

            if (!File.Exists(localPath))
            {
                var fileStore = new Filestore(fileName);
                File.WriteAllBytes(localPath, fileStore.FileData);
            }
            return localPath;
        }

        public static string LoadHtmlImages(string html)
        {
            var document = new HtmlDocument();
            document.LoadHtml(html);

            // SelectNodes gives null rather than an empty collection when there is no img, hence
            // the check.
            if (document.DocumentNode.SelectNodes("//img") != null)
            {
                foreach (HtmlNode link in document.DocumentNode.SelectNodes("//img"))
                {
                    var filePath = link.GetAttributeValue("src", string.Empty);
                    // Only the file-name part of src is kept, so "images/logo.png" is looked up as
                    // "logo.png".
                    var file = new FileInfo(filePath);

                    link.SetAttributeValue("src", GetLocalPath(file.Name));
                }
            }
            return document.DocumentNode.OuterHtml;
        }

        public static byte[] ConvertHtmlToPdf(string html)
        {
            var converter = new SimplePechkin(new GlobalConfig());
            return converter.Convert(html);
        }

        public static void AttachEmailImages(ref MailMessage mail)
        {
            var document = new HtmlDocument();
            document.LoadHtml(mail.Body);

            if (document.DocumentNode.SelectNodes("//img") != null)
            {
                // Every img gets its own attachment, even when two point at the same file, and its
                // src becomes a cid reference to that attachment's ContentId.
                foreach (HtmlNode link in document.DocumentNode.SelectNodes("//img"))
                {
                    var filePath = link.GetAttributeValue("src", string.Empty);
                    var file = new FileInfo(filePath);

                    var localPath = GetLocalPath(file.Name);

                    var attachment = new Attachment(localPath);
                    mail.Attachments.Add(attachment);

                    link.SetAttributeValue("src", "cid:" + attachment.ContentId);
                }
            }

            mail.Body = document.DocumentNode.OuterHtml;
        }
    }
}
