/*
 * Gives Entity Framework 6 access to a Firebird database. The context opens its own FbConnection
 * from a connection string and exposes one DbSet per entity class. Each class maps to a table
 * through its Table, Column and Key attributes. SaveChanges is overridden so that a failed save is
 * retried a fixed number of times before the last error reaches the caller. No database
 * initializer runs, so the schema must already exist and match the mapped classes.
 */
using System;
using System.Data.Entity;
using FirebirdSql.Data.FirebirdClient;

/*
 * 
 * Este arquivo não deve ser escrito no editor ou 
 * alterado manualmente primeiro gere este arquivo com o comando do DatabaseUtils
 * 
*/

namespace Caldazo.Academy.Lib.Entities
{
    /// <summary>
    /// Points Entity Framework at the Firebird provider configuration, so provider services for
    /// FbConnection are found without app.config entries.
    /// </summary>
    [DbConfigurationType(typeof(EntityFramework.Firebird.FbDbConfiguration))]
    public class AcademyEntities : DbContext
    {
        /// <summary>
        /// Total number of SaveChanges attempts, not extra retries. It must stay at least 1: with 0
        /// the loop never runs and "throw null" raises a NullReferenceException.
        /// </summary>
        private const int _RETRIES = 3;
        /// <summary>
        /// Passing true as contextOwnsConnection means disposing the context also disposes the
        /// FbConnection created here. Callers should not share or reuse that connection.
        /// </summary>
        public AcademyEntities(string connectionString) :
            base(new FbConnection(connectionString), true)
            {
                // A null initializer stops Entity Framework from creating, checking or migrating
                // the database. The setting applies to the whole AppDomain for this context type
                // and is simply reapplied on every construction.
                Database.SetInitializer<AcademyEntities>(null);
            }

        /// <summary>
        /// The set names are only property names; the table each set reads and writes comes from
        /// the Table attribute on its entity class.
        /// </summary>
        public DbSet<AcademyInfo> AcademyInfos { get; set; }
        public DbSet<AccessProfile> AccessProfiles { get; set; }
        public DbSet<ActiveCashier> ActiveCashiers { get; set; }
        public DbSet<Employee> Employees { get; set; }
        public DbSet<Person> Persons { get; set; }
        public DbSet<RelEmployeeAccessProfile> RelEmployeeAccessProfiles { get; set; }
        public DbSet<UserPassport> UserPassports { get; set; }
        public DbSet<Deal> Deals { get; set; }
        public DbSet<District> Districts { get; set; }
        public DbSet<Income> Incomes { get; set; }
        public DbSet<Expense> Expenses { get; set; }
        public DbSet<Exercise> Exercises { get; set; }
        public DbSet<RelIncomeProduct> RelIncomeProducts { get; set; }
        public DbSet<Product> Products { get; set; }
        public DbSet<PaymentMethod> PaymentMethods { get; set; }
        public DbSet<Activity> Activities { get; set; }
        public DbSet<AutomaticMail> AutomaticMails { get; set; }
        public DbSet<HistoryPupil> HistoryPupils { get; set; }
        public DbSet<HistoryPupilSummary> HistoryPupilSummaries { get; set; }
        public DbSet<Fiche> Fiches { get; set; }
        public DbSet<Frequency> Frequencies { get; set; }
        public DbSet<Pupil> Pupils { get; set; }
        public DbSet<PhysicalAssessment> PhysicalAssessments { get; set; }
        public DbSet<AccessTicket> AccessTickets { get; set; }
        public DbSet<RelPupilScheme> RelPupilSchemes { get; set; }
        public DbSet<SchemeItem> SchemeItems { get; set; }
        public DbSet<Scheme> Schemes { get; set; }
        public DbSet<RelPupilClass> RelPupilClasses { get; set; }
        public DbSet<Room> Rooms { get; set; }
        public DbSet<PupilStatusHistory> PupilStatusHistories { get; set; }
        public DbSet<PupilClass> PupilClasses { get; set; }
        public DbSet<ClassLevel> ClassLevels { get; set; }
        public DbSet<RelTicketSaleDeal> RelTicketSaleDeals { get; set; }
        public DbSet<TicketSale> TicketSales { get; set; }
        public DbSet<TicketSaleGroup> TicketSaleGroups { get; set; }
        public DbSet<PhysicalAssessmentPicture> PhysicalAssessmentPictures { get; set; }
        public DbSet<RelProductClass> RelProductClasses { get; set; }
        public DbSet<RelHistoryPupil> RelHistoryPupils { get; set; }
        public DbSet<RelPupilEmployee> RelPupilEmployees { get; set; }
        public DbSet<Indication> Indications { get; set; }
        public DbSet<PersonContact> PersonContacts { get; set; }
        public DbSet<SendSms> SendSmses { get; set; }
        public DbSet<RelExerciseTraining> RelExerciseTrainings { get; set; }
        public DbSet<ContactMotivation> ContactMotivations { get; set; }
        public DbSet<ContactNature> ContactNatures { get; set; }
        public DbSet<ContactOrigin> ContactOrigins { get; set; }
        public DbSet<ContactInteraction> ContactInteractions { get; set; }
        public DbSet<ContactReturn> ContactReturns { get; set; }
        public DbSet<ContactTrial> ContactTrials { get; set; }
        public DbSet<TextInteraction> TextInteractions { get; set; }
        public DbSet<SendMail> SendMails { get; set; }
        public DbSet<GroupMuscle> GroupMuscles { get; set; }
        public DbSet<EnrolledHistory> EnrolledHistories { get; set; }
        public DbSet<TimelinePersonSync> TimelinePersonSyncs { get; set; }
        public DbSet<LooseClass> LooseClasses { get; set; }
        public DbSet<PupilExtraClass> PupilExtraClasses { get; set; }
        public DbSet<SchemeFidelity> SchemeFidelities { get; set; }
        public DbSet<RelDealTefTransaction> RelDealTefTransaction { get; set; }
        public DbSet<PersonCreditCard> PersonCreditCards { get; set; }
        public DbSet<TefTransaction> TefTransactions { get; set; }
        public DbSet<ChartOfAccounts> ChartOfAccounts { get; set; }
        public DbSet<TableChange> TableChanges { get; set; }

        /// <summary>
        /// Attempts the save up to _RETRIES times and returns on the first success. For example, if
        /// two attempts fail and the third succeeds, the row count from the third is returned and
        /// both errors are discarded.
        /// </summary>
        public override int SaveChanges()
        {
            Exception lastException = null;
            for (var retry = 0; retry < _RETRIES; retry++)
            {
                try
                {
                    // Tracked changes stay pending after a failed attempt, so each retry sends the
                    // same set of changes again.
                    var result = base.SaveChanges();
                    return result;
                }
                catch (Exception exception)
                {
                    // Only the most recent failure is kept; earlier exceptions from the same call
                    // are lost.
                    lastException = exception;
                }
            }
            // Rethrowing the stored exception object this way restarts its stack trace at this
            // line.
            throw lastException;
        }
    }
}
