/*
 * Static helpers for person records. They decide whether a person is blocked for overdue payments
 * or failed examinations, clean and lay out phone numbers, and check address and e-mail text. They
 * keep a list of machine user names in AppRegistry and merge duplicate people and their role rows
 * in one transaction. Before a code or name changes they ask for confirmation and permission, and
 * they renumber credit card priorities and copy pictures from PERSON rows into PersonPicture rows.
 * The class has no fields of its own; shared data lives in AppRegistry, the AllThingsManager cache
 * and the database.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Security;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.Util
{
    public class PersonUtil
    {
        /// <summary>
        /// Verifica se a pessoa passada tem alguma pendencias seja ela de mensalidade, de exame ou outras
        /// </summary>
        /// <param name="personId">Pessoa que será verificada</param>
        /// <param name="pupilId">Caso queira verificar os exames ele será necessário</param>
        /// <param name="activityId">Caso queira verificar os exames ele será necessário</param>
        /// <param name="specialFields"></param>
        /// <returns>
        /// <para>Retorna se a pessoa tem algum impedimento quanto a: mensalidades, exames, etc...</para>
        /// </returns>
        internal static EnumAccessError GetPendencies(long personId, long pupilId, long activityId, Hashtable specialFields)
        {
            // -----------------------------------------------------------
            // Descobre se a pessoa possui mensalidades atrazadas
            // -----------------------------------------------------------
            List<Deal> maturityDeals = Deal.SelectMaturityDeals(personId);
            // An empty list of overdue deals skips straight to the examination check.
            if (maturityDeals.Count > 0)
            {
                DateTime minDealDate = maturityDeals.Min(item => item.DealDate);
                DateTime sys = DateTime.Now;

                // TimeSpan.Days counts whole days, so with a tolerance of 5 a deal 5 days and 23
                // hours old passes, while one 6 days old returns PaymentPendencies without any
                // examination being checked.
                if ((sys - minDealDate).Days > AppRegistry.Instance.TurnstilePupilSchemeTolerance)
                {
                    return EnumAccessError.PaymentPendencies;
                }

                // Within tolerance the person still passes, but the oldest due date is written
                // back into the caller's specialFields under VENCIMENTO, in the form "Venc:"
                // followed by dd/MM/yyyy.
                if (specialFields != null)
                {
                    var dtDealMin = DateTime.MaxValue;
                    if (specialFields["VENCIMENTO"] != null)
                    {
                        var sDtDealMin = specialFields["VENCIMENTO"].ToString();
                        // Only text holding the "Venc:" marker is parsed, using what follows its
                        // first five characters; otherwise dtDealMin stays at MaxValue, and any
                        // deal date then replaces the stored value.
                        if (sDtDealMin.IndexOf("Venc:", StringComparison.Ordinal) >= 0)
                            dtDealMin = sDtDealMin.Substring(5).ToDateTime();
                    }

                    // A stored date that is already earlier than the oldest deal's date is kept,
                    // so the field holds the earliest due date seen across calls.
                    if (minDealDate < dtDealMin)
                        specialFields["VENCIMENTO"] = "Venc:" + minDealDate.ToString("dd/MM/yyyy");
                }
            }
            //-----------------------------------------------------------
            // Descobre se a pessoa possui exames pendente ou vencido
            //-----------------------------------------------------------
            if ((pupilId > 0) && (activityId > 0) && (AllThingsManager.Instance.RelActivityExaminationsCache.Any()))
            {
                // Examinations count only when both ids are positive and the cache is not empty.
                // Each relation for this activity must pass VerifyExamination with its own
                // DaysToBlock, and the first one that fails returns ExaminationVeryMaturity.
                List<RelActivityExamination> relActivityExaminations = AllThingsManager.Instance.RelActivityExaminationsCache;
                foreach (var relation in relActivityExaminations.Where(item => item.ActivityId == activityId))
                {
                    var daysTolerance = relation.DaysToBlock;
                    if (!PupilUtil.VerifyExamination(pupilId, relation.ExaminationId, daysTolerance))
                    {
                        return EnumAccessError.ExaminationVeryMaturity;
                    }
                }
            }
            // An overdue deal still within tolerance also ends here, with only the due date
            // recorded.
            return EnumAccessError.None;
        }
 
        /// <summary>
        ///     Format: "(DD) NNNN NNNN"
        /// </summary>
        /// <param name="x">Phone Number</param>
        /// <returns>Returns a string with the correct phone number to be saved in database</returns>
        public static string GetCorrectPhoneNumber(string x)
        {
            x = StringUtil.GetOnlyNumbers(x);
            // Takes the first run of digits from the cleaned text and strips its leading zeros;
            // text with no digits gives an empty match value, so an empty string is returned.
            var value = Regex.Match(x, @"\d+").Value.TrimStart(new[] { '0' });
            if (value == string.Empty) return string.Empty;
            // Seven or eight digits count as a number without area code and are padded on the left
            // with spaces to ten characters; for example 33334444 becomes two spaces and then the
            // digits, and FormatPhoneNumber turns that blank area code into spaces instead of
            // brackets.
            if (value.Length == 7 || value.Length == 8)
                value = value.PadLeft(10);
            else if ((value[0] == 4) && (value[1] == 1))
            {
                value = "41" + value.Substring(2, value.Length - 1).PadLeft(8);
            }
            return value;
        }

        public static string FormatPhoneNumber(string number, string prefix = "")
        {
            // Removes the layout this method adds, so an already formatted number can be passed in
            // again.
            number = number.Replace(" ", "").Replace("(", "").Replace(")", "").Replace("-", "");
            // Left-pads with spaces to ten characters; an empty string becomes ten spaces.
            while (number.Length < 10)
                number = " " + number;

            // A leading space means there is no area code, so this step and the next two insert
            // spaces instead of brackets and a hyphen.
            number = number.Insert(0, (number[0] == ' ') ? " " : "(");
            number = number.Insert(3, (number[0] == ' ') ? " " : ")");
            number = number.Insert(4, " ");
            number = number.Insert(8, (number[0] == ' ') ? " " : "-");
            number = number.Trim();
            // An all-blank input is trimmed to empty and comes back empty without the prefix; any
            // other result gets the prefix and one space in front, so the default empty prefix
            // leaves one leading space.
            if (number.Length > 0)
                number = prefix + " " + number;
            return number;
        }

        public static void FixPhoneNumbers()
        {
            // Loads every person and rewrites all three phone fields through
            // GetCorrectPhoneNumber, saving each person with its own Update.
            var personList = Person.SelectAll();
            personList.ForEach(person =>
            {
                person.Phone = GetCorrectPhoneNumber(person.Phone);
                person.BusinessPhone = GetCorrectPhoneNumber(person.BusinessPhone);
                person.CellPhone = GetCorrectPhoneNumber(person.CellPhone);

                person.Update();
            });
        }

        /// <summary>
        /// Verifica se o endereco digitado está no padrao "rua   numero". Garantindo assim que os endereços sejam cadastrados com o mínimo de padrão necessário.
        /// </summary>
        /// <param name="address">Address to be verified</param>
        /// <returns></returns>
        public static bool VerifyAddress(string address)
        {
            // The match is not anchored, so street text, a comma or whitespace, digits, another
            // separator and at least one more character may appear anywhere in the address;
            // address must not be null, since Regex.Match throws on null.
            var regex =
                new Regex(
                    "(?<rua>[\\w\\W]+)[,\\s]+(?<numero>[0-9]+)[,\\s]+(?<complemento>[\\w\\W]+)");
            var match = regex.Match(address);
            if (match.Success)
                return true;

            // AJUSTES NA EXPRESSÃO PARA ACEITAR RUA SEM COMPLEMENTO.
            regex =
                new Regex("(?<rua>[\\w\\W]+)[,\\s]+(?<numero>[0-9]+)");
            // The fallback accepts street text followed by a separator and digits with nothing
            // after them, as in "X, 12", which the first pattern rejects; text with no digits
            // still fails.
            match = regex.Match(address);
            if (match.Success)
                return true;
            return false;
        }

        /// <summary>
        /// Verifica se o email esta em um formato valido de email.
        /// </summary>
        /// <param name="email">email a validar</param>
        /// <returns></returns>
        public static bool VerifyEmail(String email)
        {
            if (email == null) return false;
            // Any character in this list, space and accented letters included, rejects the address
            // before the '@' and '.' checks run.
            if ("\";'!#$%¨&*()+=ç^~´`{}[],<>?/\\\\}{ãâáàêéèëíìïõóòöúùü ".Any(ch => email.ToLower().IndexOf(ch) >= 0))
                return false;

            bool result = false;
            int atIndex = email.IndexOf("@", StringComparison.Ordinal);
            // The '@' must not be the first character, and only the first '.' after it is checked.
            if (atIndex > 0)
            {
                int dotIndex = email.IndexOf(".", atIndex, StringComparison.Ordinal);
                if ((dotIndex - 1 > atIndex) && (dotIndex + 1 < email.Length))
                {
                    string endEmailParts = email.Substring(dotIndex + 1, 1);
                    if (endEmailParts != ".")
                        result = true;
                }
            }
            return result;
        }

        public static void AddMachineUserName(string strUserName)
        {
            // Names are kept lower-case in one registry string joined by ';', and the first name
            // is stored without a separator.
            if (AppRegistry.Instance.MachineUsersNames.IndexOf(strUserName.ToLower(), StringComparison.Ordinal) == -1)
            {
                if (AppRegistry.Instance.MachineUsersNames != string.Empty)
                    AppRegistry.Instance.MachineUsersNames = AppRegistry.Instance.MachineUsersNames + ";" + strUserName.ToLower();
                else
                    AppRegistry.Instance.MachineUsersNames = strUserName.ToLower();
            }
        }

        public static IEnumerable<string> GetMachineUserNames()
        {
            // Split on ';'; an empty registry value yields one empty string rather than an empty
            // sequence.
            var names = AppRegistry.Instance.MachineUsersNames.Split(';');
            return names;
        }

        /// <summary>
        /// Merges personId2 into personId1, then collapses each role list of personId1 into its
        /// first row. It returns true after a commit and false after a rollback. With personId1
        /// zero or below, nothing is merged, but the empty transaction still commits and the method
        /// returns true.
        /// </summary>
        public static bool Union(long personId1, long personId2)
        {
            var success = false;

            // --------------------------------------------------
            // Todo apaga pessoa-id2 so a permanece id1
            // --------------------------------------------------
            var connection = IntelliConnection.GetFreeConnection();
            // Every call below shares this transaction, so a failure in any Union call rolls back
            // all the earlier ones; the finally block frees the connection whether or not it
            // commits.
            var transaction = connection.Connection.BeginTransaction();
            try
            {
                // Equal ids, or a personId2 of zero or below, skip the person merge but still
                // collapse duplicate roles.
                if (personId1 > 0)
                {
                    //Alterar Cpf e RG
                    if (personId2 > 0 && personId1 != personId2)
                    {
                        Person.Union(personId1, personId2, transaction);
                    }

                    // Read inside the same transaction, so these lists see the rows Person.Union
                    // changed. With three pupils, rows 1 and 2 are each merged into row 0; the
                    // same pattern follows for employees, visitors and personal trainers.
                    var pupils = Pupil.SelectListByPerson(personId1, transaction);
                    if (pupils.Count > 1)
                    {
                        for (int i = 1; i < pupils.Count; i++)
                        {
                            Pupil.Union(pupils[0].Id, pupils[i].Id, transaction);
                        }
                    }

                    var employees = Employee.SelectListByPerson(personId1, transaction);
                    if (employees.Count > 1)
                    {
                        for (int i = 1; i < employees.Count; i++)
                        {
                            Employee.Union(employees[0].Id, employees[i].Id, transaction);
                        }
                    }

                    var visitors = Visitor.SelectListByPerson(personId1, transaction);
                    if (visitors.Count > 1)
                    {
                        for (int i = 1; i < visitors.Count; i++)
                        {
                            Visitor.Union(visitors[0].Id, visitors[i].Id, transaction);
                        }
                    }

                    var personalTrainers = PersonalTrainer.SelectListByPerson(personId1, transaction);
                    if (personalTrainers.Count > 1)
                    {
                        for (int i = 1; i < personalTrainers.Count; i++)
                        {
                            PersonalTrainer.Union(personalTrainers[0].Id, personalTrainers[i].Id, transaction);
                        }
                    }
                }
                transaction.Commit();
                success = true;
            }
            catch (Exception)
            {
                // Any exception is swallowed here, and the caller only sees the false result.
                transaction.Rollback();
            }
            finally
            {
                connection.Free();
            }
            return success;
        }

        // ---------------------------------------------------------------------------------------------------------
        // Permissão primaria que passa na usuario para alterar o código ou o nome da pessoa em questao
        // --------------------------------------------------------------------------------------------------------
        [PermissionRequired(@"Secretaria\Pessoas\Alterar Códigos ou  Nomes")]
        public static void CanChangeCodesAndNames()
        {
        }

        /// <summary>
        /// Verificar se ele pode alterar o código ou o nome da pessoa em questao
        /// </summary>
        /// <param name="oldCode"></param>
        /// <param name="newCode"></param>
        /// <param name="oldName"></param>
        /// <param name="newName"></param>
        /// <returns></returns>
        public static bool VerifyChanges(long oldCode, string oldName, long newCode, string newName)
        {
            // The same code with a new name asks for confirmation, then requires the
            // CanChangeCodesAndNames permission, with a session of TimeSessionCritical seconds; No
            // or a refused permission returns false. Argument order is old code, old name, new
            // code, new name.
            if (newCode == oldCode && newName != oldName)
            {
                string str = string.Format("Atualmente {0} está com o código {1}.\r\nVocê tem certeza que deseja alterar o nome dessa pessoa para {2} e manter o código {1} ?", oldName, newCode, newName);
                if (MessageBox.Show(str, "Alerta", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // realizar aqui a verificacao de usuario
                    if (PermissionManager.Instance.Evaluate(
                        () => CanChangeCodesAndNames(),
                        TimeSpan.FromSeconds(AppRegistry.Instance.TimeSessionCritical)))
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }

            // se o codigo foi alterado e o nome permaneceu o mesmo pedir para que o usuario acesse usando um usuario que tenha a 
            // permissao para fazer a alteracao
            if (newCode != oldCode && newName == oldName)
            {
                string str = string.Format("Atualmente {0} está com o código {1}.\r\nVocê tem certeza que deseja alterar o código dessa pessoa para {2} ", oldName, oldCode, newCode);
                if (MessageBox.Show(str, "Alerta", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // realizar aqui a verificacao de usuario
                    if (PermissionManager.Instance.Evaluate(
                            () => CanChangeCodesAndNames(),
                            TimeSpan.FromSeconds(AppRegistry.Instance.TimeSessionCritical)))
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }

            // Changing both code and name gets a stronger warning but the same confirmation and
            // permission check.
            if (newCode != oldCode && newName != oldName)
            {
                string str = string.Format("Você está fazendo uma alteração de dados com suspeita de erro.\r\nEstá alterando o nome e código :\r\n{0} {1}  para \r\n{2} {3}.\r\nTem certeza que deseja fazer essa alteração ? \r\nPois é possível que esteja tentando cadastrar uma nova pessoa na janela de \"Alterar\" ao invés de \"Cadastrar\". ", oldName, oldCode, newName, newCode);

                if (MessageBox.Show(str, "Alerta", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // realizar aqui a verificacao de usuario
                    if (PermissionManager.Instance.Evaluate(
                        () => CanChangeCodesAndNames(),
                        TimeSpan.FromSeconds(AppRegistry.Instance.TimeSessionCritical)))
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
            // Nothing changed, so no prompt is shown.
            return true;
        }

        /// <summary>
        /// Para alterar os dados biométricos do usuario preciso ver se estamos logados num usuario de 
        /// administração do sistema ou se estamos logados no usuario da pessoa, ou se foi passada a senha da pessoa
        ///  através do SavePassport
        ///  
        /// Caso o usuario logado seja um funcionario e tenha permissão para acessar a informaçao do passaporte estando logado com outro 
        /// usuario, ele pode alterar o usuario sem a necessidade de passar pelo modulo de usuario. visto que o custo será muito maior
        /// </summary>
        /// <param name="personId">id da pessoa em questao</param>
        /// <returns></returns>
        public static bool CurrentUserCanChangeBiometrics(long personId)
        {
            // An Id above zero marks an employee record for this person; anyone else may have
            // biometrics changed without any check.
            var emp = Employee.GetByPersonId(personId);
            if (emp.Id > 0)
            {
                // verifica o passport da pessoa. caso tenha um pasport e as permissoes dele forem 0 então 
                // este usuario nao pode acessar o sistema.
                var userPassporte = UserPassport.SelectByPersonId(personId);
                // Only an employee whose passport grants some access mode also needs
                // CanChangeEmployeeAccountInfoUser checked; an employee with access mode None
                // passes.
                if (userPassporte.AccessMode != (int)EnumAuthorizationMode.None)
                {
                    if (!PermissionManager.Instance.IsChecked(
                        () => CommomPermission.CanChangeEmployeeAccountInfoUser()))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Keeps a person's card priorities consecutive from 1. Whatever happens in the switch, the
        /// finally block reloads the cards and renumbers them 1..n in priority order, closing any
        /// gaps left by an exception.
        /// </summary>
        public static void RealignCreditCardPriorities(PersonCreditCard personCreditCard, EnumTypeOfCreditCardRealignment typeOfRealignment, int priorityToSet = 1)
        {
            List<PersonCreditCard> personCreditCards = PersonCreditCard.SelectByPersonId(personCreditCard.PersonId);
            try
            {
                switch (typeOfRealignment)
                {
                    case EnumTypeOfCreditCardRealignment.Delete:
                        // Delete: each card ranked below the removed one moves up one place; with
                        // priorities 1, 2, 3, deleting 2 turns 3 into 2.
                        List<PersonCreditCard> tmpCreditCardList = personCreditCards.Where(pcc => pcc.Priority > personCreditCard.Priority).ToList();
                        foreach (PersonCreditCard tmpCreditCard in tmpCreditCardList)
                        {
                            tmpCreditCard.Priority--;
                            tmpCreditCard.Update();
                        }
                        personCreditCard.Delete();
                        break;
                    case EnumTypeOfCreditCardRealignment.Update:
                        // Update: swaps places with the card already at the target priority;
                        // moving the card at 3 to 1 gives the old first card priority 3.
                        PersonCreditCard tmpCreditCard2 = personCreditCards.FirstOrDefault(pcc => pcc.Priority == priorityToSet);
                        if (tmpCreditCard2.IsNotNull())
                        {
                            tmpCreditCard2.Priority = personCreditCard.Priority;
                            tmpCreditCard2.Update();
                        }

                        personCreditCard.Priority = priorityToSet;
                        personCreditCard.Update();
                        break;
                    case EnumTypeOfCreditCardRealignment.Insert:
                        // Insert: cards at or after the target shift down in order; with 1, 2, 3
                        // and a new card at 2, they become 1, 3, 4 and the new card takes 2.
                        var tmpCreditCardList2 = personCreditCards.Where(pcc => pcc.Priority >= priorityToSet).OrderBy(pcc => pcc.Priority).ToList();
                        for (int i = 0; i < tmpCreditCardList2.Count; i++)
                        {
                            tmpCreditCardList2[i].Priority = priorityToSet + i + 1;
                            tmpCreditCardList2[i].Update();
                        }
                        personCreditCard.Priority = priorityToSet;
                        personCreditCard.Insert();
                        break;
                }
            }
            catch (Exception)
            {
                // The error is only shown; the renumbering in finally still runs.
                MessageBox.Show("Houve um problema na operação, por favor, tente novamente.");
            }
            finally
            {
                personCreditCards = PersonCreditCard.SelectByPersonId(personCreditCard.PersonId).OrderBy(pcc => pcc.Priority).ToList();
                for (int i = 0; i < personCreditCards.Count; i++)
                {
                    personCreditCards[i].Priority = i + 1;
                    personCreditCards[i].Update();
                }
            }
        }

        /// <summary>
        /// Copies PERSON.PICTURE bytes into PersonPicture rows while a progress dialog runs on a
        /// separate STA thread. One ManualResetEvent is used twice: first to wait until the dialog
        /// is ready, then to wait for the copying thread to finish.
        /// </summary>
        public static void TransferPictures()
        {
            DlgProgress progress = null;
            TaskScheduler uiContext = null;

            // Only the dialog holds this event before the first WaitOne, so that wait lasts until
            // the dialog signals it.
            var manualResetEvent = new ManualResetEvent(false);
            var allRows = DataObjectRow.Select("SELECT * FROM PERSON");

            var progressBarThread = new Thread(() =>
            {
                progress = new DlgProgress(manualResetEvent);

                if (!progress.IsHandleCreated)
                {
                    // Creating the control installs the WinForms synchronization context on this
                    // thread, which FromCurrentSynchronizationContext needs.
                    progress.CreateControl();
                }

                uiContext = TaskScheduler.FromCurrentSynchronizationContext();
                Application.Run(progress);
            });

            progressBarThread.SetApartmentState(ApartmentState.STA);
            progressBarThread.Name = @"Intellibody Progress Bar";
            progressBarThread.Start();
            manualResetEvent.WaitOne();
            progress.SetMaxProgress(allRows.Count);
            // Reset so that the second WaitOne waits for the copy to finish, not for the earlier
            // signal.
            manualResetEvent.Reset();

            new Thread(() =>
            {
                int i = 0;
                foreach (var dataObjectRow in allRows)
                {
                    // Reports the index before the row is handled, so the last value shown is one
                    // less than the row count.
                    progress.SetProgress(i++);
                    // Adds about five milliseconds per row, so 1000 rows take at least five
                    // seconds.
                    Thread.Sleep(5);
                    var picture = dataObjectRow[@"PICTURE"] as byte[];
                    if (picture != null && picture.Length > 0)
                    {
                        var personPicture = PersonPicture.SelectByPerson((dataObjectRow["id"]).ToInt64());
                        // Only people with picture bytes and no PersonPicture row get one, so
                        // running the transfer again adds no duplicates.
                        if (personPicture.Id <= 0)
                        {
                            var ms = new MemoryStream(picture);
                            personPicture.PersonId = (dataObjectRow["id"]).ToInt64();
                            personPicture.Picture = Image.FromStream(ms);
                            personPicture.Insert();
                        }
                    }
                }
                manualResetEvent.Set();
            }).Start();
            manualResetEvent.WaitOne();

            if (uiContext != null)
            {
                // fecha a janela de progresso dentro do thread da biblioteca
                var t = new Task(() => { progress.Close(); });
                // Runs Close on the dialog's own thread through its scheduler, which ends that
                // thread's Application.Run.
                t.RunSynchronously(uiContext);
            }
        }

        /// <summary>
        /// Returns the first two words split on single spaces, so "first second third" gives "first
        /// second"; one word or none comes back as it stands.
        /// </summary>
        public static string FirstName(string employeeName)
        {
            employeeName = employeeName.ToString("");
            var names = employeeName.Split(' ');
            if (names.Count() <= 1)
                return employeeName;

            var result = names[0] + ' ' + names[1];
            return result;
        }

        /// <summary>
        /// Loads each stored fingerprint of the person into the device manager, one call per
        /// record; a person without records loads nothing.
        /// </summary>
        public static void ReloadFingerPrints(long id)
        {
            PersonFingerPrint.SelectByPerson(id).ForEach(personFingerPrint =>
            {
                Devices.Instance.Manager.FingerPrintLoad(new FingerPrint(personFingerPrint));
            });
        }
    }
}
