/*
 * Sends finger templates to the device in a fixed 388-byte layout. The first 4 bytes come from the
 * device user id generated for the code and finger, and the stored template follows. The buffer is
 * turned into a string with Encoding.Default and sent with get_Bio_EnvTemplate.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.EquipmentIntegrationPlugin.EquipmentContainer.Providers.Garvedex;
using TalnoZa.Patterns;
using Kernel7x;
using Caldazo.Academy.Lib.EnumsUtil;
namespace ContainerPlugins.Garvedex
{
  public partial class GarvedexTurnstileProvider : GarvedexTurnstileProviderBase
  {
    private void DeleteOrphanTemplate(GarvedexUser orphan)
    {
      ManagerProvider.Instance.Kernel.get_Bio_DelTemplate(_thread, orphan.Id, true);
    }

    private void SendFingerPrintTemplate(FingerPrint fingerPrint)
    {

      String id = ManagerProvider.Instance.Kernel.get_Bio_GeraUserID(SBiometria.cb_S, fingerPrint.Code.ToString(), (byte)fingerPrint.Finger, false);
      // Only 384 bytes remain after the id, so longer templates make Array.Copy throw; shorter
      // ones leave zero bytes at the end.
      byte[] template = new byte[388];
      byte[] idBytes = StringUtil.StringToByteArray(id.Substring(id.Length - 8));
      Array.Copy(idBytes, template, 4);
      Array.Copy(fingerPrint.Template, 0, template, 4, fingerPrint.Template.Length);

      String strTemplate = System.Text.Encoding.Default.GetString(template);

      ManagerProvider.Instance.Kernel.get_Bio_EnvTemplate(_thread, strTemplate);
    }

    private void QueueFingerPrint(FingerPrint fingerPrint)
    {
      // Other template types are ignored; finger templates are sent at once and also queued as
      // Load entries.
      if (fingerPrint.TemplateType == FingerPrint.EnumTemplateType.Finger)
      {
        byte[] template = new byte[388];
        long code = fingerPrint.Code;
        string intString = ManagerProvider.Instance.Kernel.get_Bio_GeraUserID(SBiometria.cb_S, code.ToString(), (byte)fingerPrint.Finger, false);



        byte[] idBytes = StringUtil.StringToByteArray(intString.Substring(intString.Length - 8));
        Array.Copy(idBytes, template, 4);
        Array.Copy(fingerPrint.Template, 0, template, 4, fingerPrint.Template.Length);


        string strTemplate = System.Text.Encoding.Default.GetString(template);
        ManagerProvider.Instance.Kernel.get_Bio_EnvTemplate(_thread, strTemplate);

        lock (FingerPrintQueue)
        {
          FingerPrintQueue.Enqueue(new HamsterFingerPrint(fingerPrint)
          {
            FingerPrintAction = EnumFingerPrintAction.Load
          });
        }
      }
    }
  }
}
