/*
 * Holds, as a shared singleton, the last authenticated person's id, the matching employee id and
 * the time it was set. Setting PersonId looks up the employee and stamps the time. Reading
 * PersonId while it is not positive pulls the id from CurrentUser and goes through that same
 * setter. ActiveCashierId finds the employee's cashier and, under daily closing, closes one opened
 * on an earlier day and returns null.
 */
using System;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.RegistryData;

#pragma warning disable 168
#pragma warning disable 219

namespace Caldazo.Academy.Lib.Singleton {
    public class LastAuthenticatedPerson : SingletonPattern<LastAuthenticatedPerson> {
        private long _lngPersonId;
        private DateTime _dtLastAuthentication;

        public DateTime DtLastAuthentication {
            get {
                return _dtLastAuthentication;
            }
            set {
                _dtLastAuthentication = value;
            }
        }

        public long PersonId {
            get {
                if (_lngPersonId > 0)
                    return _lngPersonId;
                else {
                    _lngPersonId = DataConvert.ToInt64(CurrentUser.Instance.PersonId, 0);
                    // Going through the setter also fills EmployeeId and the time; a result of 0
                    // makes the next read repeat this lookup.
                    PersonId = _lngPersonId;
                    return _lngPersonId;
                }
            }

            set {
                _lngPersonId = value;
                EmployeeId = Employee.GetByPersonId(Convert.ToInt64(_lngPersonId), null).Id;
                _dtLastAuthentication = DateTime.Now;
            }
        }

        public long? ActiveCashierId {
            get {
                ActiveCashier cashier = ActiveCashier.FromEmployee(this.EmployeeId);

                if (AppRegistry.Instance.CloseCashierDaily && cashier != null) {
                    if ((System.DateTime.Now.Date - cashier.InitialDate.Date).Days > 0) {
                        Cashier totalCashier = new Cashier(cashier.CashierId, null);

                        cashier.FinalAmount = cashier.InitialAmount + Deal.TotalBalanceByActiveCashier(cashier.Id);
                        // A cashier opened at 14:00 one day is closed at 23:59:59 that same day.
                        cashier.FinalDate = cashier.InitialDate.Date.AddDays(1).AddSeconds(-1);
                        totalCashier.Amount = new decimal(0);

                        cashier.Update();
                        totalCashier.Update();

                        return null;
                    }
                }

                return (cashier == null ? (long?) null : cashier.Id);
            }
        }

        public long EmployeeId { get; set; }
    }
}
