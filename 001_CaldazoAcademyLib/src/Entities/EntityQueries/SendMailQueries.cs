/*
 * Queues an email about a trial class to the person behind the trial's employee. SendTrialMail
 * resolves the trial's contact, that contact's person (named in the body) and the employee's
 * person (the recipient). It picks the subject and first line from the EnumTrialMail value and
 * adds one SendMail row, which SaveChanges inserts. A reschedule that moves the trial to another
 * employee also mails a dismissal for the previous trial through a recursive call. Exceptions are
 * caught inside and never reach the caller.
 */
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Entities.EntityQueries.Extensions;

using Bridevan.Biblioteca.DatabaseLib.Util;
using System;
using System.Linq;

namespace Caldazo.Academy.Lib.Entities.EntityQueries
{
    public class SendMailQueries
    {
        public static void SendTrialMail(ContactTrial actualTrial, EnumTrialMail enumTrialMail, ContactTrial previousTrial = null)                                         
        {
                  
            var cx = SingletonPattern<AllThingsManager>.Instance.GetIntelliContext();                               

            var context = cx.Context;

            try
            {

                // Fallback activity name used in the body when the trial's ActivityId is 0.
                string trialName = "Sem Atividade";
                // Retry hands the DbSet to the lambda as IEnumerable, so this FirstOrDefault scans
                // PersonContacts in memory. When no contact matches, no mail is built, but
                // SaveChanges still runs with nothing added.
                PersonContact personContact = context.PersonContacts.Retry(pC => pC.FirstOrDefault(c => c.Id == actualTrial.PersonContactId), retries: 3);
                if (personContact != null)
                {
                    // Stays this new Person unless an employee with a nonzero PersonId is found. A
                    // mail is only built when the resulting Mail is non-empty.
                    Person person = new Person();
                    Person personEmp = context.Persons.Retry(pP => pP.FirstOrDefault(p => p.Id == personContact.PersonId), retries: 3);                                     

                    if (actualTrial.EmployeeId != null)
                    {
                        // Where is applied to the IQueryable before Retry, so this filter runs in
                        // the database. If no employee matches, reading employee.PersonId below
                        // throws, and the outer catch absorbs it.
                        IQueryable<Employee> queryEmployee = context.Employees                    
                            .Where(e => e.Id == actualTrial.EmployeeId);

                        var employee = queryEmployee.Retry(y => y.FirstOrDefault(), 3);                     
                        if (employee.PersonId != 0)
                        {                            
                            person = context.Persons.Retry(pE => pE.FirstOrDefault(p => p.Id == employee.PersonId), retries: 3);
                        }
                    }
                                            
                    if (!String.IsNullOrEmpty(person.Mail))
                    {
                        if (actualTrial.ActivityId != 0)
                        {
                            Activity activity = context.Activities.Retry(a => a.FirstOrDefault(ac => ac.Id == actualTrial.ActivityId), retries: 3);
                            trialName = activity.Name;
                        }

                        // The three branches differ only in subject and first line. Each inserts
                        // the same sender, recipient and mail type, with the contact person's
                        // name, the activity name and the trial date in the body.
                        if (enumTrialMail == EnumTrialMail.Dismissed)
                        {                          
                            var sendMail = new SendMail
                            {
                                MailFrom = SingletonPattern<AppRegistry>.Instance.Mail,
                                MailTo = person.Mail,
                                MailType = (short)EnumMailType.AcademyFromApp,
                                Subject = "Aula Experimental Desmarcada",
                                Content = String.Format(@"<html>Aula Experimental Desmarcada:<br>
                            Aluno: {0}<br>Atividade: {1}<br> Data:{2}</html>", personEmp.Name, trialName, DataConvert.ToDateTime(actualTrial.TrialDate))                                
                            };
                            context.Entry(sendMail).State = System.Data.Entity.EntityState.Added;

                        }
                        else if (enumTrialMail == EnumTrialMail.Marked)
                        {
                                                         
                            var sendMail = new SendMail
                            {
                                MailFrom = SingletonPattern<AppRegistry>.Instance.Mail,
                                MailTo = person.Mail,
                                MailType = (short)EnumMailType.AcademyFromApp,
                                Subject = "Nova Aula Experimental Marcada",
                                Content = String.Format(@"<html>Aula Experimental Marcada:<br>
                            Aluno: {0}<br>Atividade: {1}<br> Data:{2}</html>", personEmp.Name, trialName, DataConvert.ToDateTime(actualTrial.TrialDate))                                
                            };
                            context.Entry(sendMail).State = System.Data.Entity.EntityState.Added;
                        }
                        else
                        {

                            var sendMail = new SendMail
                            {
                                MailFrom = SingletonPattern<AppRegistry>.Instance.Mail,
                                MailTo = person.Mail,
                                MailType = (short)EnumMailType.AcademyFromApp,
                                Subject = "Nova Aula Experimental Remarcada",
                                Content = String.Format(@"<html>Aula Experimental Remarcada:<br>
                            Aluno: {0}<br>Atividade: {1}<br> Data:{2}</html>", personEmp.Name, trialName, DataConvert.ToDateTime(actualTrial.TrialDate))                                
                            };
                            context.Entry(sendMail).State = System.Data.Entity.EntityState.Added;

                            // Only a previous trial with a nonzero Id and a different EmployeeId
                            // triggers a dismissal notice. The recursive call passes no
                            // previousTrial and runs its own lookups, SaveChanges and Free before
                            // this call saves.
                            if ((previousTrial != null) && (previousTrial.Id != 0) && (actualTrial.EmployeeId != previousTrial.EmployeeId))
                            {
                                SendTrialMail(previousTrial, EnumTrialMail.Dismissed);                                
                            }
                        }
                    }
                    

                }

              
                // Persists the row added above; if this throws, the empty catch absorbs the
                // exception and nothing is stored.
                context.SaveChanges();
            }
            catch
            {

            }
            finally
            {
                // Free is called on every path out of the try, whether it succeeded or its
                // exception was swallowed.
                cx.Free();
            }
          
        }       
    }
}
