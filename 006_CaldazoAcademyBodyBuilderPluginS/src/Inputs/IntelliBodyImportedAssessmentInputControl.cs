/*
 * Adds permission checks to inserting and updating an imported assessment. Each Permission
 * override hands the shared PermissionManager instance a lambda that calls this class's Insert or
 * Update, and those methods carry the required permission path before delegating to the base
 * implementation.
 */
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.Sections.Inputs;
using TalnoZa.Patterns;
using System.Linq.Expressions;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    internal class IntelliBodyImportedAssessmentInputControl : ImportedAssessmentInputControl
    {
        public override void PermissionInsert()
        {
            SingletonPattern<PermissionManager>.Instance.
                Evaluate(() => Insert());
        }

        public override void PermissionUpdate()
        {
            SingletonPattern<PermissionManager>.Instance.
                Evaluate(() => Update());
        }

        [PermissionRequired(@"Musculação\Alunos\Avaliação Física\Inserir")]
        public new void Insert()
        {
            base.Insert();
        }

        [PermissionRequired(@"Musculação\Alunos\Avaliação Física\Alterar")]
        public new void Update()
        {
            base.Update();
        }
    }
}
