/*
 * Access-profile sub-table for the physical-assessment area that sends insert and remove through
 * PermissionManager.Evaluate. Public wrapper methods carry the required permission paths and pass
 * the work to the base class.
 */
using System.Linq.Expressions;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System.Data;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.Sections.SubSections
{
    public class AccessProfileBodyBuilderSubTableControl : Caldazo.Academy.Lib.Sections.SubSections.AccessProfileSubTableControl
    {
        public AccessProfileBodyBuilderSubTableControl(string prefixWord) : base(prefixWord)
        {
        }

        protected override void OnInsertRecord()
        {
            SingletonPattern<PermissionManager>.Instance.Evaluate(
               () => this.InsertEmployeeAccessProfile());
        }

        /// <summary>
        /// _removedRows is returned after Evaluate. If permission is denied, the removal method
        /// does not run and no row is returned.
        /// </summary>
        protected override DataRow[] OnRemoveRecord(DataRow[] rows)
        {
            var tempRows = rows;
            // Reset to an empty array so a call that removes nothing does not return rows left
            // from an earlier call.
            _removedRows = new DataRow[0];

            SingletonPattern<PermissionManager>.Instance.Evaluate(
               () => this.RemoveEmployeeAccessProfile(tempRows));

            return _removedRows;
        }

        /// <summary>
        /// The permission path is read from this attribute when Evaluate runs the wrapper.
        /// </summary>
        [PermissionRequired("Avaliação Física\\Professores\\Inserir Perfil de Acesso")]
        public void InsertEmployeeAccessProfile()
        {
            base.InsertEmployeeAccessProfile();
        }

        [PermissionRequired("Avaliação Física\\Professores\\Remover Perfil de Acesso")]
        public void RemoveEmployeeAccessProfile(DataRow[] rows)
        {
            base.RemoveEmployeeAccessProfile(rows);
        }
    }
}
