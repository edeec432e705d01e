/*
 * Finance-specific operations kept apart from IAppPlugin, so AppLoader never looks for them.
 * Callers reach an implementation through TeldazoPlugins.FinancesPlugin.
 */
using Caldazo.Academy.Lib.Security;
using Caldazo.Academy.Lib.Sections;
using System.Windows.Forms;
using System.Resources;
using TalnoZa.Sections;
using Caldazo.Academy.AppContainerShareLib.Security;
using System.Data;
using Caldazo.Academy.Lib.Sections.SubSections;

namespace Caldazo.Academy.AppContainerShareLib.Plugin
{
    public interface IFinancesPlugin
    {
        void DoPupilReplacementSchedule(DataRow dataRow);
        void ShowPupilSchedule(long pupilId);
        SubTableControl CreateSchemeSubTableControl();
    }
}
