/*
 * Defines an access-profile section for the "Secretaria" area, shown only with its view and
 * section permissions, that differs from its base only in which use-case sub-table it builds.
 */
using System.Windows.Forms;

using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.SubSections;
using Caldazo.Academy.Lib.Util;
using static Caldazo.Academy.Lib.Util.Constants;

using TalnoZa;
using Caldazo.Academy.FinancesPlugin.Sections.SubSections;

namespace Caldazo.Academy.Finances.Sections
{
	[PermissionRequired("Secretaria\\Perfis de Acesso\\Visualizar Seção")]
	[SectionPermissionRequired("Secretaria\\Seção de Perfis de Acesso")]
	public class FinancesAccessProfileSectionControl : AccessProfileSectionControl
	{

		public FinancesAccessProfileSectionControl() :
			base("Secretaria") {
		}

		/// <summary>
		/// Supplies the finances sub-table, handing it this control and the base's prefix word.
		/// </summary>
		protected override UseCaseSubTableControl CreateUseCaseControl() {
			return new FinancesUseCaseSubTableControl(_prefixWord, this);
		}

	}
}
