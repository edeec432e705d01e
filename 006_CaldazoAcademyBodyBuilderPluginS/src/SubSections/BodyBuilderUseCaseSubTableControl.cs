/*
 * Makes the use-case sub-table's permission check ask the shared PermissionManager about the body
 * builder access-profile permission.
 */
using System.Linq.Expressions;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.SubSections;
using Caldazo.Academy.BodyBuilderPlugin.Util;
using TalnoZa.Patterns;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.SubSections
{
    public class BodyBuilderUseCaseSubTableControl : UseCaseSubTableControl
    {
        /// <summary>
        /// Hands the prefix and owning table section to the base control unchanged.
        /// </summary>
        public BodyBuilderUseCaseSubTableControl(string prefix, TableSectionControl sectionOwner)
            : base(prefix, sectionOwner)
        {
        }

        #region Permissons

        protected override bool VerifyPermission()
        {
            // The permission is passed as a lambda, so IsChecked receives the call rather than its
            // result.
            return SingletonPattern<PermissionManager>.Instance.IsChecked(() => BodyBuilderPermission.CanChangeAccessProfile());
        }

        #endregion
    }
}
