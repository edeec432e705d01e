/*
 * Lets a turnstile provider receive a template with its code and finger; RemoteTopData.GetTemplate
 * casts a provider to this interface to pass one on.
 */
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile.Actions;
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile;
using Caldazo.Academy.EquipmentIntegrationPlugin;
using System.ServiceModel;
using System.Windows.Forms;

namespace Caldazo.Academy.TopData.TopDataLibVer602
{
    public interface ITopDataTurnstileProvider
    {
        void GetTemplate(long code, byte[] template, short finger);
    }
}
