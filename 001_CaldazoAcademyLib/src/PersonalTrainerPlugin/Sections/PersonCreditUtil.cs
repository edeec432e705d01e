/*
 * Keeps a personal-trainer credit balance as a ledger of signed operations attached to one credit
 * record per person and credit type. GetPersonCredit finds or creates that record, and AddCredits
 * and UseCredits both call it before inserting an operation. They pass the same optional
 * transaction along, so the lookup, any new record and the operation all run in it.
 */
using System.Linq;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Util;

namespace PersonalTrainerPlugin.Sections
{
    public class PersonCreditUtil
    {
        /// <summary>
        /// Returns the Id of the first matching credit record, or inserts a new one and returns its
        /// Id when none exists, so repeated calls for the same person and type reuse one record.
        /// </summary>
        public static long GetPersonCredit(long personId, EnumCreditType creditType, System.Data.IDbTransaction transaction = null)
        {
            var credits = PersonCredit.Select(personId, (short)creditType, transaction);
            if (credits.Any())
                return credits.First().Id;

            var personCredit = new PersonCredit(transaction)
            {
                PersonId = personId,
                CreditType = (short)creditType
            };
            personCredit.Insert();
            return personCredit.Id;
        }

        public static void AddCredits(long personId, Product product, string description, decimal quantity, System.Data.IDbTransaction transaction = null)
        {
            // Only products of the personal-trainer credit type add anything; any other product
            // leaves the ledger untouched.
            if (product.ProductType == Constants.ProductType.CreditPersonalTrainer)
            {
                var creditPersonId = GetPersonCredit(personId, EnumCreditType.PersonalTrainerCredit, transaction);

                var personCreditOperation = new PersonCreditOperation
                {
                    Transaction = transaction,
                    PersonCreditId = creditPersonId,
                    Description = description,
                    OperationDate = System.DateTime.Now,
                    OperationAmount = quantity
                };
                personCreditOperation.Insert();
            }
        }

        /// <summary>
        /// Faz uma operação de uso dos creditos
        /// </summary>
        public static void UseCredits(long personId, string description, decimal quantity, System.Data.IDbTransaction transaction = null)
        {
            var creditPersonId = GetPersonCredit(personId, EnumCreditType.PersonalTrainerCredit, transaction);

            // The amount is stored negated, so using 3 credits writes an operation of -3 beside
            // the positive amounts written by AddCredits.
            var personCreditOperation = new PersonCreditOperation
            {
                Transaction = transaction,
                PersonCreditId = creditPersonId,
                Description = description,
                OperationDate = System.DateTime.Now,
                OperationAmount = quantity * -1
            };
            personCreditOperation.Insert();
        }
    }
}
