/*
 * Renders an IMG tag whose source is a temporary file holding an image embedded in this assembly,
 * named by the namespace attribute. The resource is copied once per name and the path kept in a
 * static map shared by every render. If that file has since disappeared, a new temp file is
 * created and the map is updated.
 */
using System.Collections.Generic;
using System.IO;

namespace NfeLib.Reports.Tags
{
  public class ResImageTag : ReportTag
  {
    /// <summary>
    /// Static, so the map is shared by every render in the process; access is locked on the map.
    /// </summary>
    private static Dictionary<string, string> mobjImageFileNameMap = new Dictionary<string, string>();

    /// <summary>
    /// FileMode.Open needs an existing file; both callers pass a name from Path.GetTempFileName,
    /// which creates the file empty. Position is reset so each copy starts at the first byte.
    /// </summary>
    private static void CopyStreamToFile(Stream imageStream, string fileName)
    {
      using (FileStream fileTemp = new FileStream(fileName, FileMode.Open, FileAccess.Write))
      {
        imageStream.Position = 0;
        byte[] buffer = new byte[1024];
        int bytesRead = 0;

        while ((bytesRead = imageStream.Read(buffer, 0, buffer.Length)) > 0)
        {
          fileTemp.Write(buffer, 0, bytesRead);
        }
      }
    }

    #region ReportTag Members

    public override string RenderText(TagInfo tagInfo)
    {
      string nameSpace = tagInfo["namespace"];

      if (nameSpace == null)
        throw new ReportTagException("Está faltando o atributo 'namespace' na tag ResImage");

      // The name must be the full manifest resource name; an unknown name returns null and throws
      // below.
      Stream imageStream = GetType().Assembly.GetManifestResourceStream(nameSpace);

      if (imageStream == null)
        throw new ReportTagException("Não existe nenhuma imagem no resource com o namespace '" + nameSpace + "'");

      string fileName;
      string src;
      lock (mobjImageFileNameMap)
      {
      if (!mobjImageFileNameMap.ContainsKey(nameSpace))
      {
        fileName = Path.GetTempFileName();
        mobjImageFileNameMap[nameSpace] = fileName;
        CopyStreamToFile(imageStream, fileName);
      }

      src = mobjImageFileNameMap[nameSpace];

      // Recreates the copy when the cached file has been removed since it was first written; a
      // file just created passes this check.
      if (File.Exists(src) == false)
      {
        fileName = Path.GetTempFileName();
        mobjImageFileNameMap[nameSpace] = fileName;
        CopyStreamToFile(imageStream, fileName);
      }

      src = mobjImageFileNameMap[nameSpace];
      }
      // The src is a local file system path, not a URL.
      string result = string.Format("<IMG BORDER='0' SRC='{0}' />", src);
    
    return result;
    }
    #endregion
  }
}
