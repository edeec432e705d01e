/*
 * Decides whether a person may pass an access point and records the outcome. PersonCanAccess tries
 * the person's roles in a fixed order (pupil, employee, visitor, personal trainer) and then, one
 * level deep, the people related to them, returning on the first grant. CodeCanAccess resolves a
 * code to a person and delegates to it. CreateAccessTicket and SetTranspassed log attempts,
 * NeedAccessRason asks an operator for a reason when manual access reasons are mandatory, and
 * GetColor, GetLightColor and IsBirthday map a result to display colours.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Sections.Dialogs;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.Util
{
    public class PersonAccessUtil
    {
        /// <summary>
        /// The out values start as None or 0 and are overwritten by each role tried, so after a
        /// denial they describe the last role or relation checked. specialFields is read and also
        /// written: a pupil's due date goes back into it under VENCIMENTO.
        /// </summary>
        public static bool PersonCanAccess(long personId, out EnumPersonType personType, out EnumAccessError message, out long productId, Hashtable specialFields, bool verifyRelations = true, DateTime? date = null)
        {
            message = EnumAccessError.None;
            productId = 0;
            personType = EnumPersonType.None;
            long periodId = 0;

            //Verifica se é identificado
            if (personId <= 0)
            {
                message = EnumAccessError.NotIdentified;
                return false;
            }

            var personRow = Person.SelectRow2(personId);

            //Verifica o modo de entrada para o controle de acesso (somente biometria ou biometria e cartão)
            int accessControlInput = -1;
            // Without an ACCESS_CONTROL_INPUT_TYPE entry the input mode stays -1, which passes
            // every check except that of a person in OnlyBiometric mode.
            if (specialFields != null && specialFields["ACCESS_CONTROL_INPUT_TYPE"] != null)
                accessControlInput = DataConvert.ToInt32(specialFields["ACCESS_CONTROL_INPUT_TYPE"]);
            if (!VerifyAccessControlInput(accessControlInput, personId))
            {
                message = EnumAccessError.AccessControlModeBlock;
                return false;
            }

            //Verifica se este cara é aluno
            if (personRow["pupil_id"] != DBNull.Value)
            {
                personType = EnumPersonType.Pupil;
                var pupilId = DataConvert.ToInt64(personRow["pupil_id"]);

                if (specialFields != null && specialFields["VENCIMENTO"] != null)
                {
                    // When the caller supplies VENCIMENTO, it is replaced by "Venc:" plus the
                    // earliest Pay date among the pupil's relations, in dd/MM/yyyy form; with no
                    // relations, the entry is left as supplied.
                    var relationsMadeByPupil = RelPupilScheme.GetByPupil(pupilId, true);
                    if (relationsMadeByPupil.Any())
                    {
                        var relationMadeByPupil = relationsMadeByPupil.OrderBy(x => x.Pay).First();
                        specialFields["VENCIMENTO"] = "Venc:" + relationMadeByPupil.Pay.ToString("dd/MM/yyyy");
                    }
                }

                // periodId is filled by this check and then handed to GetPendencies below; a pupil
                // who fails here falls through to the other roles instead of returning.
                if (PupilUtil.CanPupilAccess(pupilId, date, ref message, ref productId, ref periodId, specialFields))
                {
                    //Verifica se tem passe duplo
                    if (AppRegistry.Instance.DoublePassTime > 0)
                    {
                        var accessTicket = AccessTicket.GetLastFromPerson(personId, Constants.TurnstileAccess.AccessGranted);
                        if (accessTicket.Id > 0)
                        {
                            if ((DateTime.Now - accessTicket.TicketDate).TotalSeconds < AppRegistry.Instance.DoublePassTime)
                            {
                                message = EnumAccessError.DoublePass;
                                return false;
                            }
                        }
                    }

                    //Verifica se a pessoa tem pendencias financeiras ou de atestado medico
                    message = PersonUtil.GetPendencies(personId, pupilId, periodId, specialFields);
                    // Pendency codes from 100 to 999 deny access only when
                    // BlockPersonWithPendencies is on; otherwise the pupil passes, and message
                    // still carries the pendency, as it does for codes outside that range.
                    var bitMessage = (short)message;
                    if ((bitMessage >= 100) && (bitMessage < 1000) && AppRegistry.Instance.BlockPersonWithPendencies)
                        return false;

                    return true;
                }
            }

            //Verifica se este cara é funcionario
            if (personRow["employee_id"] != DBNull.Value)
            {
                personType = EnumPersonType.Employee;
                var employee = Employee.GetByPersonId(personId);
                // An employee passes only when the record is found (Id not 0) and enabled;
                // pendencies fill the message but never deny.
                if ((employee.Id != 0) && (employee.Status == Constants.Status.Enable))
                {
                    message = PersonUtil.GetPendencies(personId, 0, 0, specialFields);
                    return true;
                }
            }

            //Verifica se este cara é visitante
            if (personRow["visitor_id"] != DBNull.Value)
            {
                personType = EnumPersonType.Visitor;
                var visitor = Visitor.GetByPersonId(personId);
                // A visitor passes only while ExpirationDate is later than now, and pendencies
                // again only fill the message.
                if ((visitor.Id != 0) && (visitor.ExpirationDate > DateTime.Now))
                {
                    message = PersonUtil.GetPendencies(personId, 0, 0, specialFields);
                    return true;
                }
            }

            //Verifica se este cara é personal trainer
            if (personRow["personal_trainer_id"] != DBNull.Value)
            {
                personType = EnumPersonType.PersonaTrainer;
                var personalTrainerId = DataConvert.ToInt64(personRow["personal_trainer_id"]);
                // The trainer check fills message and productId by reference, and a failure falls
                // through to the relations.
                if (PersonalTrainerUtil.CanAccess(personalTrainerId, date, ref message, ref productId, specialFields))
                {
                    return true;
                }
            }

            //Verifica se a pessoa tem alguma relação de acesso
            if (verifyRelations)
            {
                var relations = RelPersonWithPerson.GetRelations(personId);

                // AccessMode flag 2 lets the first person of a relation enter on the second
                // person's rights, and flag 1 lets the second enter on the first's. On a grant,
                // personType and productId come from the related person, while message is replaced
                // by the caller's own pendencies. On a refusal, the related person's message is
                // kept and the loop moves on, so the last refused relation sets the final message.
                foreach (var relation in relations)
                {
                    //Se a pessoa for o contratante
                    if (relation.FirstPersonId == personId)
                    {
                        //Acessa como contratante
                        if ((relation.AccessMode & 2) > 0)
                        {
                            EnumAccessError message2 = EnumAccessError.None;
                            if (PersonCanAccess(relation.SecondPersonId, out personType, out message2, out productId, specialFields, false, date))
                            {
                                message = PersonUtil.GetPendencies(personId, 0, 0, specialFields);
                                return true;
                            }
                            message = message2;
                        }
                    }
                    else
                    {
                        //Acessa como servico
                        if ((relation.AccessMode & 1) > 0)
                        {
                            EnumAccessError message2 = EnumAccessError.None;
                            if (PersonCanAccess(relation.FirstPersonId, out personType, out message2, out productId, specialFields, false, date))
                            {
                                message = PersonUtil.GetPendencies(personId, 0, 0, specialFields);
                                return true;
                            }
                            message = message2;
                        }
                    }
                }
            }

            return false;
        }

        private static bool VerifyAccessControlInput(int accessControlInput, long personId)
        {
            // A Blocked person is always refused, an OnlyBiometric person is refused unless the
            // input mode is exactly 1, and every other mode passes.
            var accessControlPerson = (EnumPersonAccessControlMode)Person.GetAccessControlMode(personId);
            if (accessControlPerson == EnumPersonAccessControlMode.Blocked)
            {
                return false;
            }
            if ((accessControlPerson == EnumPersonAccessControlMode.OnlyBiometric) && (accessControlInput != 1))
            {
                return false;
            }
            return true;
        }

        public static bool CodeCanAccess(string code, out long personId, out EnumPersonType personType, out EnumAccessError message, out long productId, Hashtable specialFields = null, bool verifyRelations = true, DateTime? date = null)
        {
            //Busca o id da pessoa
            personId = Person.SelectByCode(DataConvert.ToInt64(code)).Id;

            return PersonCanAccess(personId, out personType, out message, out productId, specialFields, verifyRelations, date);
        }

        public static long CreateAccessTicket(long personId, EnumPersonType personType, DateTime dateTime, int situation, string providerName, long turnstileId, EnumAccessError message, long productId)
        {
            var accessTicket = new AccessTicket
            {
                PersonId = personId,
                TicketDate = dateTime,
                TicketSituation = situation,
                TurnstileProviderName = providerName,
                AccessError = (short)message,
                ProductId = productId,
                PersonType = (short)personType,
                TurnstileId = turnstileId
            };

            // Any insert failure is swallowed and reported as a ticket Id of 0, so callers must
            // read 0 as no ticket recorded.
            try
            {
                accessTicket.Insert();
                return accessTicket.Id;
            }
            catch
            {
                return 0;
            }
        }

        public static void SetTranspassed(long accessTickedId, short transpassed)
        {
            // Only Transpassed is set on the ticket built for the given Id before Update writes
            // it.
            var accessTicket = new AccessTicket(accessTickedId) { Transpassed = transpassed };
            accessTicket.Update();
        }

        public static long GetCodeByPersonId(long personId)
        {
            var person = new Person(personId);
            return person.Code;
        }

        public static long GetCodeByPersonFingerPrintId(long personFingerPrintId)
        {
            return PersonFingerPrint.GetPersonCode(personFingerPrintId);
        }

        public static bool NeedAccessRason(long providerId, long accessTicketId = 0)
        {
            // With mandatory reasons off, the method returns true at once and shows no dialog.
            if (AppRegistry.Instance.MandatoryRasonManualAccess)
            {
                AccessTicket okTicket = null;

                if (accessTicketId > 0)
                {
                    //Vai pegar o acesso passado por parametro.
                    okTicket = new AccessTicket(accessTicketId);
                }
                else
                {
                    //Vai pegar o ultimo acesso.
                    var lastTickets = AccessTicket.SelectLast(1);
                    // Without a given ticket, the newest ticket is reused only when it is a denial
                    // less than 10 seconds old; otherwise okTicket stays null and the dialog opens
                    // with no ticket.
                    if (lastTickets.Count > 0)
                        if (lastTickets[0].TicketSituation == Constants.TurnstileAccess.AccessDenied)
                            if ((DateTime.Now - lastTickets[0].TicketDate).TotalSeconds < 10)
                                okTicket = lastTickets[0];
                }

                var dlgManualAccessRason = new DlgManualAccessRason(okTicket);
                if (dlgManualAccessRason.ShowDialog() == DialogResult.OK)
                {
                    // With no ticket to attach to, a new granted ticket for providerId is inserted
                    // first, and its person is set only when one was picked in the dialog.
                    if (okTicket == null)
                    {
                        okTicket = new AccessTicket
                        {
                            TicketDate = DateTime.Now,
                            TicketSituation = Constants.TurnstileAccess.AccessGranted,
                            TurnstileId = providerId
                        };

                        if (dlgManualAccessRason.PersonId > 0)
                        {
                            okTicket.PersonId = dlgManualAccessRason.PersonId;
                        }

                        okTicket.Insert();
                    }

                    var relAccessTicketRason = new RelAccessTicketRason
                    {
                        AccessTicketId = okTicket.Id,
                        Observation = dlgManualAccessRason.Observation,
                        EmployeeId = dlgManualAccessRason.EmployeeId
                    };

                    // The reason Id is set only when the operator picked one; the observation and
                    // employee are stored either way.
                    if (dlgManualAccessRason.AccessRasonId > 0)
                    {
                        relAccessTicketRason.AccessRasonId = dlgManualAccessRason.AccessRasonId;
                    }

                    relAccessTicketRason.Insert();

                    return true;
                }
                // Cancelling the dialog returns false and stores nothing.
                return false;
            }
            return true;
        }

        public static System.Drawing.Color GetColor(short accessError, bool isBirthday)
        {
            // Errors 1 to 999 show red and 1000 and above yellow; zero or negative values fall
            // through to the birthday colour and then to the system control colour.
            if (accessError > 0)
                if (accessError < 1000)
                    return System.Drawing.Color.Red;
                else
                    return System.Drawing.Color.Yellow;
            if (isBirthday)
                return System.Drawing.Color.BlueViolet;
            return System.Drawing.SystemColors.Control;
        }
        public static System.Drawing.Color GetLightColor(short accessError, bool isBirthday)
        {
            // Uses the same ranges as GetColor, with a pale red (255, 180, 180) in place of full
            // red.
            if (accessError > 0)
                if (accessError < 1000)
                    return System.Drawing.Color.FromArgb(255, 180, 180);
                else
                    return System.Drawing.Color.Yellow;
            if (isBirthday)
                return System.Drawing.Color.BlueViolet;
            return System.Drawing.SystemColors.Control;
        }
        public static bool IsBirthday(DateTime dateTime)
        {
            // Compares only month and day with today and ignores the year, so a 29 February date
            // matches only when today is 29 February.
            if (dateTime.Month == DateTime.Now.Month)
                return dateTime.Day == DateTime.Now.Day;
            return false;
        }
    }
}
