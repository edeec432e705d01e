/*
 * Turns a row's operation value into an HTML IMG tag that points at a PNG from the assembly's
 * embedded resources. The image is written to a temp file once and that path is then reused
 * through a static map shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.Lib.Reports.Tags
{
    public class OperationTypeTag : ReportTag
    {
        /// <summary>
        /// Maps a full resource name to its temp file path; entries are added or replaced but never
        /// removed, so they last for the process.
        /// </summary>
        private static Dictionary<string, string> mobjImageFileNameMap = new Dictionary<String, string>();
        private DataObjectRow mobjDataObjectRow;

        public OperationTypeTag(DataObjectRow dataObjectRow)
        {
            if (dataObjectRow == null) throw new ArgumentNullException("dataObjectRow");
            mobjDataObjectRow = dataObjectRow;
        }

        private static void CopyStreamToFile(Stream imageStream, string fileName)
        {
            // FileMode.Open succeeds because Path.GetTempFileName has already created the empty
            // file; the data is copied in 1024-byte chunks until Read returns zero.
            using (FileStream objFileStream = new FileStream(fileName, FileMode.Open, FileAccess.Write))
            {
                imageStream.Position = 0;
                Byte[] bArr = new Byte[1024];
                Int32 intByteCount = 0;
                while ((intByteCount = imageStream.Read(bArr, 0, bArr.Length)) > 0)
                {
                    objFileStream.Write(bArr, 0, intByteCount);
                }
            }
        }

        public override string RenderText(TagInfo tagInfo)
        {
            string resNamespace = tagInfo["namespace"];
            // The 'operation' attribute names a column, and that column's value, not the attribute
            // itself, goes into the resource name.
            string operation = mobjDataObjectRow[tagInfo["operation"]].ToString();

            if (resNamespace == null) throw new ReportTagException("Está faltando o atributo 'namespace' na tag OperationTypeTag");
            if (operation == null) throw new ReportTagException("Está faltando o atributo 'operation' na tag OperationTypeTag");
            // With namespace 'Img' and an operation value of 2, the resource looked up is
            // 'Img-2.png'.
            String strImgFullPath = String.Format("{0}-{1}.png", resNamespace, operation);
            Stream imageStream = GetType().Assembly.GetManifestResourceStream(strImgFullPath);
            if (imageStream == null) throw new ReportTagException("Não existe nenhuma imagem no resource com o namespace '" + strImgFullPath + "'");

            String imageFilePath;
            if (!mobjImageFileNameMap.ContainsKey(strImgFullPath))
            {
                imageFilePath = Path.GetTempFileName();
                mobjImageFileNameMap[strImgFullPath] = imageFilePath;
                CopyStreamToFile(imageStream, imageFilePath);
            }

            imageFilePath = mobjImageFileNameMap[strImgFullPath];
            // If the cached file has been deleted, a new temp file is made and refilled from this
            // call's stream.
            if (!File.Exists(imageFilePath))
            {
                imageFilePath = Path.GetTempFileName();
                mobjImageFileNameMap[strImgFullPath] = imageFilePath;
                CopyStreamToFile(imageStream, imageFilePath);
            }

            imageFilePath = mobjImageFileNameMap[strImgFullPath];
            String strTableHTMLCell = String.Format("<IMG BORDER='0' SRC='{0}' />",imageFilePath); ;

            return strTableHTMLCell;
        }
    }
}
