/*
 * Static helpers around employees: opening a cash register session for one, keeping the built-in
 * "intelliuser" account and its profiles in place, syncing each employee's cloud login with the
 * web service's allow list, and deleting an employee after confirmation. The cloud methods take an
 * optional client and allow list, so the bulk method can fetch the list once and pass it to each
 * per-employee call. Records for the account setup are looked up first and inserted only when
 * their Id is not positive, so that setup can run repeatedly without duplicating them.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.CloudService;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Validation;
using TalnoZa.Patterns;
using TalnoZa.Security;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.Util
{
    public class EmployeeUtil
    {
        private static bool _isRunning = true;

        public static void Terminate()
        {
            _isRunning = false;
        }

        /// <summary>
        /// Returns true when a cashier session was opened. The employee's most recent cashier is
        /// reused only if it exists and is not open. Otherwise a new cashier is created under the
        /// first free name, and false is returned when no name is free.
        /// </summary>
        internal static bool AutoOpenCashier(long employeeId)
        {            
            //primeiro vamos ver o último caixa por onde ele passou
            var lastCashierIdFromEmployee = ActiveCashier.GetLastByEmployee(employeeId);

            if (lastCashierIdFromEmployee.Count > 0 && !Cashier.IsOpen(lastCashierIdFromEmployee[0].CashierId))
            {
                OpenCashier(employeeId, lastCashierIdFromEmployee[0].CashierId);
                return true;
            }

            //caso não seja o ultimo caixa, vamos criar e abrir um novo caixa,
            //procurando por um nome de caixa que ainda não tenha sido usado
            //o nome será Caixa 01 até Caixa 99
            var cashierDescription = string.Empty; 
            // Tries "Caixa 01" through "Caixa 99" ({0:d2} pads 7 to "07"); the first description
            // with no existing cashier gets a new cashier with a zero amount.
            for (int i = 1; i < 100; i++)
            {
                cashierDescription = string.Format("Caixa {0:d2}", i);
                if (Cashier.SelectByDescription(cashierDescription).Count == 0)
                {
                    var cashier = new Cashier
                        {
                            Description = cashierDescription,
                            Amount = 0,
                        };
                    // The insert must come first so cashier.Id is set before the session refers to
                    // it.
                    cashier.Insert();

                    OpenCashier(employeeId, cashier.Id);

                    return true;
                }

            }

            //se chegarmos aqui, significa que já existem caixas com nomes de 01 a 99
            return false;
        }

        /// <summary>
        /// The opening amount is copied from the cashier's current Amount, and the session is tied
        /// to the record MultipleCashier returns for today's date.
        /// </summary>
        private static void OpenCashier(long employeeId, long cashierId)
        {
            var multiCashier = MultipleCashier.GetByDate(DateTime.Now.Date, false);

            var activeCashier = new ActiveCashier
                {
                    CashierId = cashierId,
                    EmployeeId = employeeId,
                    InitialAmount = Convert.ToDouble(new Cashier(cashierId).Amount),
                    InitialDate = DateTime.Now,
                    MultipleCashierId = multiCashier.Id
                };
            activeCashier.Insert();
        }

        /// <summary>
        /// Ensures that a person, an employee in office 1 and a login, all under "intelliuser",
        /// exist. The login's password is reset to the administrator IntelliUser password on every
        /// call; the person and employee are only created when missing.
        /// </summary>
        public static void UpdateIntelliuser(System.Collections.Generic.List<long> accessProfiles = null)
        {
            var intelliUser = new IntelliUser(IntelliUser.EnumIntelliUserLevel.Administrator);
            var person = Person.SelectByEmail("intelliuser");
            if (person.Id <= 0)
            {
                person.Name = "Intelliuser";
                person.Mail = "intelliuser";
                person.Insert();
            }

            //depois de verificado se já existe a pessoa com mail intelliuser ou não, 
            //vamos ver se existe employee daquela pessoa intelliuser ou não
            var employee = Employee.GetByPersonId(person.Id);
            if (employee.Id <= 0)
            {
                employee.PersonId = person.Id;
                employee.OfficeId = 1;
                employee.Insert();
            }

            //depois de verificado se já existe o employee da person intelliuser, ou não. 
            //vamos ver se existe userpassport ou não
            var userPassport = UserPassport.SelectByUserName("intelliuser");
            if (userPassport.Id > 0)
            {
                userPassport.Password = intelliUser.Pwd;
                userPassport.Update();
            }
            else
            {
                userPassport.UserName = "intelliuser";
                userPassport.PersonId = person.Id;
                userPassport.Password = intelliUser.Pwd;
                // This is the same access mode UpdateEmployeeCloudAccess requires before granting
                // cloud access.
                userPassport.AccessMode = 10;
                userPassport.Insert();
            }

            //agora, fazemos o processo de perfis de acesso. Relacionados ao funcionário inteluser
            if (accessProfiles != null)
            {
                RelEmployeeAccessProfile.SelectByEmployee(employee.Id).ForEach(item => item.Delete());

                accessProfiles.ForEach(item =>
                    new RelEmployeeAccessProfile
                        {
                            AccessProfileId = item,
                            EmployeeId = employee.Id
                        }.Insert());

            }
        }

        /// <summary>
        /// When not given, the allow list is fetched once and shared by every employee's call. Each
        /// per-employee call catches its own failures, so one employee's error does not stop the
        /// rest. The catch here covers failures while fetching the list or the employees, and in
        /// that case nothing is updated.
        /// </summary>
        public static void UpdateAllEmployeesCloudAccess(WebServiceSoapClient cloudService = null, AlowUser[] emails = null)
        {
            if (cloudService == null)
                cloudService = new WebServiceSoapClient();

            try
            {
                if (emails == null)
                    emails = cloudService.GetAllowUsers(Validator.Instance.CustomerID, SingletonPattern<AppRegistry>.Instance.DatabaseKey).ToArray();

                Employee.SelectAll().Select(employee => employee.Id).ToList().ForEach(employeeId =>
                                                                                        UpdateEmployeeCloudAccess(
                                                                                            employeeId, cloudService, emails));
            }
            catch (Exception)
            {
                //intencionalmente ignorando as falthas
            }
        }

        /// <summary>
        /// Employees with no mail are skipped. An enabled employee whose login has access mode 10
        /// is granted access unless the allow list already holds that mail, compared
        /// case-insensitively, with the same password, so a changed password is sent again. Anyone
        /// else is removed if the mail is on the list, whatever the password. Failures are
        /// swallowed without any report.
        /// </summary>
        public static void UpdateEmployeeCloudAccess(long employeeId, WebServiceSoapClient cloudService = null, AlowUser[] alowUsers = null)
        {
            if (cloudService == null)
                cloudService = new WebServiceSoapClient();

            try
            {
                if (alowUsers == null)
                    alowUsers = cloudService.GetAllowUsers(Validator.Instance.CustomerID, SingletonPattern<AppRegistry>.Instance.DatabaseKey).ToArray();

                var employee = new Employee(employeeId);
                var person = new Person(employee.PersonId);
                var userPassport = UserPassport.SelectByPersonId(person.Id);

                var host = SingletonPattern<AllThingsManager>.Instance.DatabaseHost;
                var database = SingletonPattern<AllThingsManager>.Instance.DatabasePath;
                var customerId = Validator.Instance.CustomerID;

                if (person.Mail != string.Empty)
                {
                    if (userPassport.AccessMode == 10 && employee.Status == Constants.Status.Enable)
                    {
                        if (!alowUsers.Any(item => 
                            item.Email.ToLower() == person.Mail.ToLower() && 
                            item.Password == userPassport.Password))
                        {
                            cloudService.UpdateUserAccess(person.Mail, Validator.Instance.CustomerID, 
                                SingletonPattern<AppRegistry>.Instance.DatabaseKey, userPassport.Password);
                        }
                    }
                    else
                    {
                        if (alowUsers.Any(email => email.Email.ToLower() == person.Mail.ToLower()))
                        {
                            cloudService.RemoveUserAccess(person.Mail, 
                                Validator.Instance.CustomerID, 
                                SingletonPattern<AppRegistry>.Instance.DatabaseKey);
                        }
                    }
                }
            }
            catch (Exception)
            {
                //intencionalmente ignorando as falthas
            }
        }

        /// <summary>
        /// Returns true only when the employee was actually removed. After the user confirms, an
        /// employee with no pupils and no fiches is deleted directly. When links exist or the
        /// delete throws, the join dialog opens and its WasPupilRemoved value is returned.
        /// Answering No returns false.
        /// </summary>
        public static bool RemoveEmployee(long id)
        {
            var employee = new Employee(id);
            var person = new Person(System.Convert.ToInt64(employee.PersonId));
            var deleted = false;
            if (MessageBox.Show(null, string.Format("Você deseja remover o funcionário '{0}' ?", person.Name), "Atenção", 
                MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                try
                {
                    // Passing false keeps CanDeleteEmployee silent, since the dialog below handles
                    // the linked case.
                    if (CanDeleteEmployee(id, false))
                    {
                        employee.Delete();
                        deleted = true;
                    }
                    else
                    {
                        // Thrown only to reach the catch below, the same path a failed delete
                        // takes.
                        throw new Exception("Professor com alunos ou fichas.");
                    }
                }
                catch (Exception)
                {
                    using(var dlgJoinEmployees = new DlgJoinEmployees(id))
                    {
                        dlgJoinEmployees.ShowDialog();
                        deleted = dlgJoinEmployees.WasPupilRemoved;
                    }
                }
            }
            return deleted;
        }

        /// <summary>
        /// Returns true only when the employee is teacher of no pupils and has no fiches. Otherwise
        /// false is returned; when showMessages is true, one message names the person and gives
        /// whichever counts are non-zero.
        /// </summary>
        public static bool CanDeleteEmployee(long employeeId, bool showMessages = true)
        {
            var employee = new Employee(employeeId);
            var person = new Person(System.Convert.ToInt64(employee.PersonId));
            var pupils = Pupil.GetPupilsByTeacherEmployeeId(employeeId);
            var fiches = Fiche.GetFichesByEmployeeId(employeeId);

            var pupilsCount = DataConvert.ToInt64(pupils.Count, 0);
            var fichesCount =  DataConvert.ToInt64(fiches.Count, 0);

            if (pupilsCount == 0 && fichesCount == 0)
                return true;

            if (pupilsCount > 0 && fichesCount == 0)
            {
                if(showMessages)
                    MessageBox.Show(string.Format(
                        "Não foi possível remover o funcionário '{0}'. " +
                        "Alunos associados a esse funcionário: '{1}'. " +
                        "Desfaça as associações e tente novamente.",
                        person.Name,
                        pupils.Count));
            }
            else if (pupilsCount == 0 && fichesCount > 0)
            {
                if(showMessages)
                    MessageBox.Show(string.Format(
                        "Não foi possível remover o funcionário '{0}'. " +
                        "Treinos associados a esse funcionário: '{1}'. " +
                        "Desfaça as associações e tente novamente.",
                        person.Name,
                        fiches.Count));
            }
            else
            {
                if (showMessages)
                    MessageBox.Show(
                        string.Format(
                            "Não foi possível remover o funcionário '{0}'. " +
                            "Alunos associados a esse funcionário: '{1}'; " +
                            "Treinos associados a esse funcionário: '{2}' treinos associados a esse funcionário. " +
                            "Desfaça as associações e tente novamente.",
                            person.Name, pupils.Count, fiches.Count));
            }

            return false;
        }
    }
}
