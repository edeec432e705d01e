using System;
using System.Data;
using Caldazo.Academy.Lib.DataObjects;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.Sections.Dialogs
{
    /// <summary>
    /// Offers to join an employee that cannot be removed (pupils or workouts point at it) into
    /// another employee, who takes over its pupils, workouts, classes and history.
    /// </summary>
    public class DlgJoinEmployees : DlgJoinRecords
    {
        private readonly long _employeeId;

        public DlgJoinEmployees(long employeeId)
        {
            _employeeId = employeeId;
            var person = new Person(Convert.ToInt64(new Employee(employeeId).PersonId));
            Text = "Unir funcionários";
            lblTitle.Text = string.Format("O funcionário '{0}' possui alunos ou treinos associados e não pode ser removido.", person.Name);
            lblDescription.Text = "Selecione abaixo o funcionário que receberá os alunos, treinos e demais dados deste funcionário. Após a união, este funcionário será removido.";
        }

        /// <summary>
        /// The employee being joined is left out, so it can't be joined into itself. The filter
        /// matches anywhere in the name regardless of case, and an empty filter lists every other
        /// employee.
        /// </summary>
        protected override DataSet SelectCandidates(string nameFilter)
        {
            return DataObjectRow.DataSource(
                "SELECT E.ID, PER.NAME, PER.CODE FROM EMPLOYEE E INNER JOIN PERSON PER ON (PER.ID = E.PERSON_ID) " +
                "WHERE E.ID <> ? AND UPPER(PER.NAME) LIKE ? ORDER BY PER.NAME",
                _employeeId, "%" + nameFilter.ToUpper() + "%");
        }

        /// <summary>
        /// The union and the removal run in one transaction, so either both happen or neither does.
        /// The exception is rethrown so the dialog can show it, and the connection is freed either
        /// way.
        /// </summary>
        protected override void Join(long keptId)
        {
            var connection = IntelliConnection.GetFreeConnection();
            var transaction = connection.Connection.BeginTransaction();
            try
            {
                Employee.Union(keptId, _employeeId, transaction);
                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
            finally
            {
                connection.Free();
            }
        }
    }
}
