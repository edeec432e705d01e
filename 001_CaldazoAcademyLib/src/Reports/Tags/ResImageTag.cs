/*
 * Renders an IMG element pointing at a temporary file that holds an embedded resource of this
 * assembly, named by the tag's namespace attribute. A static map from resource name to file name
 * is shared by all instances, so each resource is written once and reused, and is rewritten to a
 * new temporary file if the old one has been deleted. A missing attribute or an unknown resource
 * throws.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace Caldazo.Academy.Lib.Reports.Tags
{
    public class ResImageTag : ReportTag
    {
        public override string RenderText(TagInfo tagInfo)
        {
            string resourceNameSpace = tagInfo["namespace"];
            if (resourceNameSpace == null)
            {
                throw new ReportTagException("Está faltando o atributo 'namespace' na tag ResImage");
            }

            Stream manifestStream = this.GetType().Assembly.GetManifestResourceStream(resourceNameSpace);
            if (manifestStream == null)
            {
                throw new ReportTagException("Não existe nenhuma imagem no resource com o namespace '" + resourceNameSpace + "'");
            }

            String fileName;

            // Cria o filename para a primeira vez.
            if (!mobjImageFileNameMap.ContainsKey(resourceNameSpace))
            {
                // GetTempFileName creates an empty file, which the copy then opens with
                // FileMode.Open.
                fileName = Path.GetTempFileName();
                mobjImageFileNameMap[resourceNameSpace] = fileName;
                CopyStreamToFile(manifestStream, fileName);
            }

            fileName = mobjImageFileNameMap[resourceNameSpace];

            if (!File.Exists(fileName))
            {
                String newFileName = Path.GetTempFileName();
                mobjImageFileNameMap[resourceNameSpace] = newFileName;
                CopyStreamToFile(manifestStream, newFileName);
            }

            fileName = mobjImageFileNameMap[resourceNameSpace];
            
            String result = String.Format("<IMG BORDER='0' SRC='{0}' />", fileName);

            return result;
        }

        private static void CopyStreamToFile(Stream imageStream, String fileName)
        {
            using (FileStream resultFileStream = new FileStream(fileName, FileMode.Open, FileAccess.Write))
            {
                // Starts from the beginning of the resource and copies in blocks of 1024 bytes
                // until Read returns 0.
                imageStream.Position = 0;

                byte[] buffer = new byte[1024];
                int bytesRead = 0;

                while ((bytesRead = imageStream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    resultFileStream.Write(buffer, 0, bytesRead);
                }
            }
        }

        /// <summary>
        /// Static, so entries last as long as the class is loaded and are shared by every instance.
        /// </summary>
        private static Dictionary<String, String> mobjImageFileNameMap = new Dictionary<string, string>();
    }
}
