/*
 * Records a money-account credit for a person, but only when the product is of the CreditMoney
 * type; other products add nothing. The entry is stamped with the current time, and the PersonId
 * of LastAuthenticatedPerson is stored as its EmployeeId. A given transaction lets the insert join
 * the caller's work.
 */
using System;
using System.Data;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Singleton;
using TalnoZa.Patterns;

namespace Caldazo.Academy.Lib.Util
{
	public class MoneyAccountUtil
	{
        public static void AddMoneyAccountCredit(long personId, Product product, string description, decimal amount, IDbTransaction transaction = null)
        {
            if (product.ProductType == Constants.ProductType.CreditMoney)
            {
                new PersonMoneyAccount
                    {
                        Transaction = transaction, 
                        PersonId = personId,
                        EmployeeId = SingletonPattern<LastAuthenticatedPerson>.Instance.PersonId,
                        OperationDate = DateTime.Now,
                        Description = description,
                        MoneyValue = amount
                    }.Insert();
            }
        }
	}
}
