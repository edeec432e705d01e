/*
 * Keeps the database's permission model in step with the code and enforces it at run time.
 * UpdateAllUseCases deletes old history, makes sure an admin profile exists, scans the loaded
 * assemblies for PermissionRequiredAttribute on public methods and on types, and turns each
 * backslash path into a chain of use cases. It then deletes use cases no longer found, grants
 * every found use case to the admin, and grants profiles 2 to 11 the paths listed in embedded text
 * resources. Evaluate, IsChecked and IsParentChecked read the attribute on the method called
 * inside an expression to decide whether it may run. Evaluate can also prompt for another login
 * and records each attempt in the history. The _isRunning flag, cleared by Terminate, lets the
 * scan and grant loops stop early.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using System.Linq.Expressions;
using Caldazo.Academy.Lib.DataObjects;
using TalnoZa;
using TalnoZa.Patterns;
using System.ComponentModel;
using Caldazo.Academy.Lib.Sections;
using System.Windows.Forms;
using System.Data.Common;
using System.IO;
using Caldazo.Academy.Lib.License;
using TalnoZa.Dispose;
using Caldazo.Academy.Lib.RegistryData;

namespace Caldazo.Academy.Lib.AccessProfilePermissions
{
    /// <summary>
    /// Singleton registered with IntelliDispose when created; _adminId is static and set by
    /// CreateAdminIfDoesntExist, while _isRunning belongs to the instance.
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public class PermissionManager : TalnoZa.Patterns.SingletonPattern<PermissionManager>, IntelliDisposable
    {
        /// <summary>
        /// Registers the instance with the IntelliDispose singleton before the base creation step
        /// runs.
        /// </summary>
        protected override void OnCreate()
        {
            TalnoZa.Patterns.SingletonPattern<TalnoZa.Dispose.IntelliDispose>.Instance.Register(this);
            base.OnCreate();
        }

        public PermissionManager()
        {
        }

        /// <summary>
        /// Label-and-value table returned through GetPermissions; the value is read from
        /// Permissions.FreeChangePaymentMaturity when this static initializer runs.
        /// </summary>
        public static readonly ConstantsList PermissionsConst = new ConstantsList (
                                                                       new []
                                                                           {
                                                                               new ConstantsList.NameValue (
                                                                           "Campo de vencimento de pagamentos desbloqueado", 
                                                                           Permissions.FreeChangePaymentMaturity),
                                                                           });

        public class Permissions
        {
            /// <summary>
            /// Has no initializer, so it keeps the int default of zero, and that zero is the value
            /// PermissionsConst pairs with its label.
            /// </summary>
            public static readonly int FreeChangePaymentMaturity;
        }

        #region public interface
        /// <summary>
        /// Returns a list with the available permissions
        /// </summary>
        /// <returns>A read-only string list with the available permissions</returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<ConstantsList.NameValue> GetPermissions()
        {
            return PermissionsConst.GetNameValues();
        }

        /// <summary>
        /// Id of the administrator profile, filled by CreateAdminIfDoesntExist;
        /// UpdateDefaultProfiles links use cases to it, so the admin check must run before the
        /// grants.
        /// </summary>
        private static long _adminId;

        /// <summary>
        /// Update the use cases table from attributes defined in code.
        /// </summary>
        public void UpdateAllUseCases()
        {
            // Collects every use case path found by the scan; ClearRemovedUseCases treats anything
            // missing from it as removed, so it must be complete before that step.
            List<UseCase> useCasesList = new List<UseCase>();

            // Apaga os registros antigos do histórico de permissões.
            ClearOldPermissionsHistory();

            // Verifica se o profile do administrador existe, se não existir ele cria.
            CreateAdminIfDoesntExist();

            // Only non-GAC assemblies whose types load without error reach the scan.
            IEnumerable<Assembly> assemblies = GetValidAssemblies();
            PermissionRequiredAttribute permissionRequired;
            foreach (Assembly assembly in assemblies)
            {
                // Returning instead of breaking skips ClearRemovedUseCases, which with a
                // half-built list would delete use cases that were simply not reached yet; the
                // update flag in AllThingsManager also stays set.
                if (!_isRunning)
                {
                    return;   
                }

                foreach (var type in assembly.GetTypes())
                {
                    if (!_isRunning)
                    {
                        return;
                    }

                    // GetMethods without binding flags returns public instance and static methods,
                    // inherited ones included, so non-public members are not registered and an
                    // inherited method adds its paths again for each derived type.
                    foreach (var method in type.GetMethods())
                    {
                        if (!_isRunning)
                        {
                            return;
                        }

                        permissionRequired = null;
                        try
                        {
                            // Any exception while reading the attribute, including SingleOrDefault
                            // finding more than one, is swallowed and the member is treated as
                            // unmarked.
                            permissionRequired = method.GetCustomAttributes(typeof(PermissionRequiredAttribute), true).Cast<PermissionRequiredAttribute>().SingleOrDefault();
                        }
                        catch
                        {
                        }

                        if (permissionRequired != null)
                        {
                            // An attribute with empty Info gets the member name, e.g. a method
                            // named Save with no Info ends up with Info "Save".
                            if (permissionRequired.Info == string.Empty)
                            {
                                permissionRequired.Info = method.Name;
                            }

                            this.CreateOrUpdateUseCaseByPermission(permissionRequired, useCasesList);
                        }
                    }

                    // Reset so the value left from the last method is not mistaken for an
                    // attribute on the type itself.
                    permissionRequired = null;
                    try
                    {
                        permissionRequired = type.GetCustomAttributes(typeof(PermissionRequiredAttribute), true).Cast<PermissionRequiredAttribute>().SingleOrDefault();
                    }
                    catch
                    {
                    }

                    if (permissionRequired != null)
                    {
                        if (permissionRequired.Info == string.Empty)
                        {
                            permissionRequired.Info = type.Name;
                        }
                        this.CreateOrUpdateUseCaseByPermission(permissionRequired, useCasesList);
                    }
                }
            }

            // Runs only after the scan finished; each early return above stops before this step.
            this.ClearRemovedUseCases(useCasesList);

            // Grants come last so the admin receives every use case in the list, including those
            // inserted during this scan.
            this.UpdateDefaultProfiles(useCasesList);

            // Remove a necessidade de atualização do banco com caso de uso
            SingletonPattern<AllThingsManager>.Instance.NeedUpdatePermissionUseCases = false;
        }

        #endregion

        #region Atualizar Profiles

        /// <summary>
        /// Responsável por atualizar os profiles padrões com as permissoes do txt que estão no resource.
        /// </summary>
        /// <param name="useCasesList"></param>
        private void UpdateDefaultProfiles(IEnumerable<UseCase> useCasesList)
        {
            // Associa todas as permissões ao admin
            foreach (UseCase useCase in useCasesList)
            {
                if (!_isRunning)
                {
                    return;
                }

                // A relation whose Id is zero or less means the admin lacks this use case, so a
                // link is inserted; existing links are left alone, and repeated entries in the
                // list are checked again and add nothing.
                if (RelAccessProfileUseCase.SelectByAccessProfileAndUseCase(new[] { _adminId }, useCase.Id).Id <= 0)
                {
                    new RelAccessProfileUseCase { AccessProfileId = _adminId, UseCaseId = useCase.Id }.Insert();
                }
            }

            // Profile do Gerente
            UpdateProfile(2, @"Caldazo.Academy.Lib.res.Profiles.2_gerente.txt");
            // Profile do Sub-Gerente
            UpdateProfile(3, @"Caldazo.Academy.Lib.res.Profiles.3_subgerente.txt");
            // Profile do Secretario
            UpdateProfile(4, @"Caldazo.Academy.Lib.res.Profiles.4_secretario.txt");
            // Profile do Gerente Musculação
            UpdateProfile(5, @"Caldazo.Academy.Lib.res.Profiles.5_gerente_musculacao.txt");
            // Profile do Professor Musculação
            UpdateProfile(6, @"Caldazo.Academy.Lib.res.Profiles.6_professor_musculacao.txt");
            // Profile do Professor
            UpdateProfile(7, @"Caldazo.Academy.Lib.res.Profiles.7_professor.txt");
            // Profile do Sub Gerente Musculação
            UpdateProfile(8, @"Caldazo.Academy.Lib.res.Profiles.8_subgerente_musculacao.txt");
            // Profile do Gerente Técnico
            UpdateProfile(9, @"Caldazo.Academy.Lib.res.Profiles.9_gerente_tecnico.txt");
            // Profile do Gerente Avaliação
            UpdateProfile(10, @"Caldazo.Academy.Lib.res.Profiles.10_gerente_avaliacao.txt");
            // Profile do Professor Avaliação
            UpdateProfile(11, @"Caldazo.Academy.Lib.res.Profiles.11_professor_avaliacao.txt");
        }

        /// <summary>
        /// Links each path listed in an embedded text resource, one per line, to the given profile.
        /// Links are only added, never removed, so deleting a line from the file does not take the
        /// permission away from a profile that already has it.
        /// </summary>
        private void UpdateProfile(long profileId, string pathResource)
        {
            var assembly = GetType().Assembly;
            // The name must match the manifest resource name exactly; a null stream throws, and
            // the exception ends the whole UpdateAllUseCases run after removed use cases were
            // already deleted and before the update flag is reset.
            var stream = assembly.GetManifestResourceStream(pathResource);
            if (stream == null)
            {
                throw new InvalidOperationException(string.Format("O arquivo '{0}' não foi encontrado no Resource.", pathResource));
            }

            string content;
            // Disposing the reader also closes the resource stream.
            using (var sr = new StreamReader(stream))
            {
                content = sr.ReadToEnd();
            }

            // Splitting on '\n' and then trimming removes the '\r' left by Windows line endings,
            // so "A\B\r\n" yields "A\B".
            var lines = content.Split('\n');
            foreach(var line in lines.Select(item => item.Trim()))
            {
                if (!_isRunning)
                {
                    return;
                }

                // Only a positive Id leads to a link; with Id 0, as for a blank line, the line is
                // skipped, and unlike CreateOrUpdateUseCaseByPermission nothing is inserted into
                // the use case table here.
                var useCase = new UseCase(line) { Description = line };
                if (useCase.Id > 0 && RelAccessProfileUseCase.SelectByAccessProfileAndUseCase(new[] { profileId }, useCase.Id).Id <= 0)
                {
                    new RelAccessProfileUseCase { AccessProfileId = profileId, UseCaseId = useCase.Id }.Insert();
                }
            }
        }

        #endregion

        #region Remover outdated UseCases
        /// <summary>
        /// Deletes every stored use case whose Description matches none of those collected by the
        /// scan. An empty list deletes all stored use cases.
        /// </summary>
        private void ClearRemovedUseCases(List<UseCase> useCasesList)
        {
            foreach (var useCase in UseCase.SelectAll())
            {
                if (!_isRunning)
                {
                    return;
                }

                // The comparison is on Description alone and is ordinal, so "Vendas" and "vendas"
                // count as different use cases.
                if (useCasesList.All(x => x.Description != useCase.Description))
                {
                    // Profile relations are deleted before the use case they point to.
                    RelAccessProfileUseCase.SelectByUseCase(useCase.Id).ForEach(x => x.Delete());
                    useCase.Delete();
                }
            }
        }
        #endregion

        #region Helper Methods

        // Clear permissions history
        private void ClearOldPermissionsHistory()
        {
            // Passes a cut-off three months before the current local time.
            PermissionHistory.ClearOlds(DateTime.Now.AddMonths(-3));
        }

        // Ignora os assemblies que lançam exception ao carregar seus tipos (ReflectionTypeLoadException)
        static IEnumerable<Assembly> GetValidAssemblies()
        {
            // Assemblies from the global assembly cache are excluded, so framework assemblies are
            // not scanned.
            var validAssemblies =
                AppDomain.CurrentDomain.GetAssemblies().Where(x => x.GlobalAssemblyCache == false);
            List<Assembly> weeded=new List<Assembly>();

            // PASS 1: just try the opening the assembley - drop the exception ones
            foreach (Assembly assembly in validAssemblies)
            {
                try
                {
                    // Loading the types is the test: an assembly that throws here, such as with
                    // ReflectionTypeLoadException, is left out entirely rather than partly
                    // scanned.
                    assembly.GetTypes();
                    weeded.Add(assembly);
                }
                catch (Exception)
                {
                }
            }

            return weeded.ToArray();
        }

        /// <summary>
        /// If GetAdminId gives 0, a profile with the administrator description is inserted and the
        /// id is read again; a second 0 throws, stopping UpdateAllUseCases before any scan.
        /// </summary>
        private static void CreateAdminIfDoesntExist()
        {
            if (AccessProfile.GetAdminId() == 0)
            {
                // inserindo primeiro profile / admin
                var adminProfile = new AccessProfile { Description = "Administrador Geral" };
                adminProfile.Insert();
            }

            _adminId = AccessProfile.GetAdminId();

            if (_adminId == 0)
            {
                throw new InvalidOperationException("O ID do admin não pode ser 0.");
            }
        }

        /// <summary>
        /// Registers every prefix of the backslash path as its own use case. For "A\B\C" it handles
        /// "A", then "A\B", then "A\B\C"; any with Id 0 is inserted, and all three are added to the
        /// list even when they already existed, so ClearRemovedUseCases keeps them.
        /// </summary>
        private void CreateOrUpdateUseCaseByPermission(PermissionRequiredAttribute permReqAttr, List<UseCase> useCaseList)
        {
            var descripArr = permReqAttr.Description.Split('\\');
            var tmpPath = string.Empty;
            foreach (var i in descripArr)
            {
                if (!_isRunning)
                {
                    // Break ends only this path; the caller's next _isRunning check then stops the
                    // scan.
                    break;
                }

                // The separator is added only after the first segment, so no path starts with a
                // backslash.
                tmpPath += (tmpPath != string.Empty ? "\\" : string.Empty) + i;
                var useCase = new UseCase(tmpPath) { Description = tmpPath};

                if (useCase.Id == 0)
                {
                    useCase.Insert();
                }
                useCaseList.Add(useCase);
            }
        }

        #endregion

        #region Métodos de utilidade pública
        /// <summary>
        /// Call method and execute the user's access verification.
        /// In case of a
        /// deny, it executes a new SetMinPrivilege request and if the user
        /// has the specified privilege it executes the method, otherwise it won't.
        /// If the method has no associated privilege then it will just execute it.
        /// </summary>
        /// <param name="action">Method to be executed if authorized.</param>
        /// <returns>Returns if the action was executed</returns>
        public bool Evaluate(Expression<Action> action)
        {
            // Uses AppRegistry.TimeSessionNormal, in seconds, as the window in which a recent
            // authorization is reused, with no cashier requirement and the current user as the
            // person checked.
            return Evaluate(action, TimeSpan.FromSeconds(SingletonPattern<AppRegistry>.Instance.TimeSessionNormal), false);
        }

        /// <summary>
        /// Chama o método e executa a verificação de autorização do usuário.
        /// </summary>
        /// <param name="action">Método a ser chamado.</param>
        /// <param name="personId">ID da pessoa que quer realizar a permissão.</param>
        /// <returns></returns>
        public bool Evaluate(Expression<Action> action, long personId)
        {
            // Like the overload above, but checks the given person instead of the logged-in user.
            return Evaluate(action, TimeSpan.FromSeconds(SingletonPattern<AppRegistry>.Instance.TimeSessionNormal), false, personId);
        }

        /// <summary>
        /// Call method and execute the user's access verification.
        /// In case of a
        /// deny, it executes a new SetMinPrivilege request and if the user
        /// has the specified privilege it executes the method, otherwise it won't.
        /// If the method has no associated privilege then it will just execute it.
        /// </summary>
        /// <param name="action">Method to be executed if authorized.</param>
        /// <returns>Returns if the action was executed</returns>
        public bool Evaluate(Expression<Action> action,TimeSpan tsExpire, bool blnNeedActiveCashier = false,long verifyPersonId = 0, bool invokeMethod = true)
        {
            // Becomes true only when both checks pass; every early return below yields false.
            bool action_executed = false;
            // A positive verifyPersonId is checked in place of the logged-in user; otherwise the
            // current PersonId is used, and a null one converts to 0.
            long verifyPerson = verifyPersonId > 0 ? verifyPersonId : Convert.ToInt64(Academy.Lib.Singleton.CurrentUser.Instance.PersonId);

            using (var frmSecurity = new Caldazo.Academy.Lib.Security.DlgBioAuthorization())
            {
                // The dialog does not replace the logged-in user; whoever authenticates is read
                // afterwards from LastAuthenticatedPerson.
                frmSecurity.AutoUpdateCurrentUser = false;

                frmSecurity.LoginProvider = new Security.DefaultLoginProvider();

                var dlgResult = System.Windows.Forms.DialogResult.OK;

                // The login is shown when the last stored authorization time plus tsExpire is
                // before now: with a 300-second window, an authorization 6 minutes ago asks again,
                // one 2 minutes ago is reused.
                bool blnShowLogin = false;

                // Se a ultima senha não expirou ainda, pega o ultimo id permitido;
                blnShowLogin = (Academy.Lib.Singleton.CurrentUser.Instance.GetSessionPermissonPassword(verifyPerson)).Add(tsExpire) < DateTime.Now;
                
                // Se expirou, pede nova senha.
                if (blnShowLogin == true)
                {
                    dlgResult = frmSecurity.ShowDialog();
                    if (dlgResult == System.Windows.Forms.DialogResult.Cancel)
                    {
                        // Cancelling this first prompt returns without writing a history entry.
                        return false;
                    }

                    // Whoever authenticated in the dialog becomes the person whose permission is
                    // checked.
                    verifyPerson = SingletonPattern<Academy.Lib.Singleton.LastAuthenticatedPerson>.Instance.PersonId;
                }

                // Methods without the attribute start as permitted, leaving only the cashier
                // check. The action body must be a direct method call, such as () => obj.Save(),
                // or the cast throws InvalidCastException.
                bool blnHasPermisson = !((MethodCallExpression)action.Body).Method.GetCustomAttributes(typeof(PermissionRequiredAttribute), true).Any();
                bool blnHasCashier = false;

                do
                {
                    // Only the first attribute found is used.
                    var attr = ((MethodCallExpression)action.Body).Method.GetCustomAttributes(typeof(PermissionRequiredAttribute), true);
                    if (attr.Any())
                    {
                        var permission = ((PermissionRequiredAttribute)attr[0]).Description;
                        var modules = ((PermissionRequiredAttribute)attr[0]).Modules;

                        // A use case outside the licensed modules fails at once with a license
                        // message, with no further login and no history entry.
                        if (!SingletonPattern<Caldazo.Academy.Lib.License.LicenseManager>.Instance.VerifyModulePermission(modules))
                        {
                            SingletonPattern<Caldazo.Academy.Lib.License.LicenseManager>.Instance.ShowMessage(Caldazo.Academy.Lib.License.LicenseManager.EnumMessages.WithoutFeature);
                            return false;
                        }
                        #region Verificando permissao

                        // Checks the employee linked to verifyPerson; a person id of -1000 passes
                        // regardless.
                        blnHasPermisson = DataObjects.Employee.HasPermission(DataObjects.Employee.GetByPersonId(Convert.ToInt64(verifyPerson)).Id, permission) || verifyPerson == -1000;
                        
                        #endregion
                    }

                    #region Teste de autorização

                    // When denied, the dialog is shown again and the loop re-checks whoever logs
                    // in; Cancel ends the loop.
                    if (blnHasPermisson == false)
                    {
                        System.Windows.Forms.MessageBox.Show("Você não tem acesso para realizar tal operação." +
                                                             "Digite a senha de um usuário com essa permissão", "Atenção",
                                                             System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);

                        dlgResult = frmSecurity.ShowDialog();
                        verifyPerson = SingletonPattern<Academy.Lib.Singleton.LastAuthenticatedPerson>.Instance.PersonId;
                    }
                    else if (blnNeedActiveCashier == true)
                    {
                        // The cashier state and the employee here come from
                        // LastAuthenticatedPerson, not from verifyPerson.
                        if (SingletonPattern<Academy.Lib.Singleton.LastAuthenticatedPerson>.Instance.ActiveCashierId == null)
                        {
                            long employeeId = DataObjects.Employee.GetByPersonId(SingletonPattern<Academy.Lib.Singleton.LastAuthenticatedPerson>.Instance.PersonId).Id;                                

                            // Nao tem funcionario e por sua vez nao tem caixa.
                            if (employeeId <= 0)
                            {
                                System.Windows.Forms.MessageBox.Show("Você não possui cadastro de funcionário. Então não pode executar essa operação", "Atenção",
                                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                                // Without an employee record the call ends here, with no history
                                // entry.
                                return false;
                            }

                            // An automatically opened cashier satisfies the requirement without
                            // another prompt.
                            if (employeeId > 0 && Util.EmployeeUtil.AutoOpenCashier(employeeId) == true)
                            {
                                blnHasCashier = true;
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show("Você não tem caixa aberto." +
                                                 "Digite a senha de um usuário com caixa aberto" +
                                                 " ou cancele a operação para abrir o caixa.", "Atenção",
                                                 System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);

                                // Otherwise another login is requested; Cancel leaves the loop
                                // with blnHasCashier still false.
                                dlgResult = frmSecurity.ShowDialog();
                                verifyPerson = SingletonPattern<Academy.Lib.Singleton.LastAuthenticatedPerson>.Instance.PersonId;
                            }
                        }
                        else
                        {
                            blnHasCashier = true;
                        }
                    }
                    else
                    {
                        blnHasCashier = true;
                    }
                    #endregion

                    // Only both flags true leaves early; otherwise the loop repeats until a dialog
                    // returns Cancel.
                    if (blnHasPermisson == true && blnHasCashier == true)
                    {
                        break;
                    }

                } while (dlgResult != System.Windows.Forms.DialogResult.Cancel);

                // History status: 1 when authorized, 2 when cancelled, 0 otherwise.
                int permissionStatus = 0;
                if (blnHasPermisson == true && blnHasCashier != false)
                {
                    if (Academy.Lib.Singleton.CurrentUser.Instance.PersonId != null)
                    {
                        // The time is stored for the logged-in user, not for verifyPerson, and is
                        // what the tsExpire check compares against on the next call.
                        Academy.Lib.Singleton.CurrentUser.Instance.SetSessionPermissonPassword(Academy.Lib.Singleton.CurrentUser.Instance.PersonId.Value, DateTime.Now); 
                    }

                    // With invokeMethod false the call only authorizes; an exception from the
                    // invoked method propagates before action_executed is set or history is
                    // written.
                    if (invokeMethod)
                    {
                        action.Compile().Invoke();    
                    }

                    action_executed = true;
                    permissionStatus = 1;
                }
                else if (dlgResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    permissionStatus = 2;
                }

                // Registra a tentativa de autorização no histórico de permissões.
                try
                {
                    // Loads the name of verifyPerson; a failure building or inserting the entry
                    // goes to IntelliTreatment and does not change the result.
                    var permissionHistory = new DataObjects.PermissionHistory
                                                {
                                                    EmployeeName = new DataObjects.Person(Convert.ToInt64(verifyPerson)).Name,
                                                    PermissionStatus = permissionStatus,
                                                    PermissionDate = DateTime.Now
                                                };
                    permissionHistory.Insert();
                }
                catch (Exception ex)
                {
                    SingletonPattern<Academy.Lib.Singleton.IntelliTreatment>.Instance.Treat(ex, false, action.ToString(), false);
                }
            }

            return action_executed;
        }

        /// <summary>
        /// Checks the current user's employee against the attribute on the called method, with no
        /// prompt, license check or -1000 exception; a method without the attribute returns true.
        /// </summary>
        public bool IsChecked(Expression<Action> action)
        {
            var method = ((MethodCallExpression)action.Body).Method;
            var attr = method.GetCustomAttributes(typeof(PermissionRequiredAttribute), true);

            if (attr.Any())
            {
                var permission = ((PermissionRequiredAttribute)attr[0]).Description;
                var hasPermission = DataObjects.Employee.HasPermission(DataObjects.Employee.GetByPersonId(Convert.ToInt64(Academy.Lib.Singleton.CurrentUser.Instance.PersonId)).Id, permission);
                return hasPermission;
            }

            return true;
        }

        /// <summary>
        /// Same as IsChecked, except the decision comes from Employee.HasParentPermission.
        /// </summary>
        public bool IsParentChecked(Expression<Action> action)
        {
            var method = ((MethodCallExpression)action.Body).Method;
            var attr = method.GetCustomAttributes(typeof(PermissionRequiredAttribute), true);

            if (attr.Any())
            {
                var permission = ((PermissionRequiredAttribute)attr[0]).Description;
                var hasPermission = DataObjects.Employee.HasParentPermission(DataObjects.Employee.GetByPersonId(Convert.ToInt64(Academy.Lib.Singleton.CurrentUser.Instance.PersonId)).Id, permission);
                return hasPermission;
            }

            return true;
        }
        #endregion

        #region Filtro de Sections (caso de uso)
        /// <summary>
        /// Filter section by current profile permissions
        /// </summary>
        /// <param name="sectionList">A list of sections to be filtered by current profile</param>
        /// <returns>Returns a list of section that current profile can access</returns>
        public static List<SectionControl> FilterSectionsForCurrentProfile(List<SectionControl> sectionList)
        {
            // Sections whose type has no PermissionRequiredAttribute are dropped, unlike
            // IsChecked, which allows an unmarked method; input order is kept.
            var returnList = new List<SectionControl>();
            sectionList.ForEach(sectionControl =>
                                    {
                                        // More than one attribute makes SingleOrDefault throw
                                        // here, with no catch.
                                        var attribute =
                                            sectionControl.GetType().GetCustomAttributes(
                                                typeof(PermissionRequiredAttribute), true).Cast
                                                <PermissionRequiredAttribute>().SingleOrDefault();

                                        if (attribute != null &&
                                            Academy.Lib.Singleton.CurrentUser.Instance.CanLoadUseCase(attribute.Description))
                                        {
                                            returnList.Add(sectionControl);
                                        }
                                    });
            return returnList;
        }
        #endregion

        /// <summary>
        /// Checked by every scan and grant loop; only Terminate changes it, so once cleared, later
        /// UpdateAllUseCases calls on this instance stop at their first check.
        /// </summary>
        private bool _isRunning = true;
        /// <summary>
        /// A run in progress stops at its next check, which can leave the AllThingsManager update
        /// flag set.
        /// </summary>
        public void Terminate()
        {
            _isRunning = false;
        }
    }
}
