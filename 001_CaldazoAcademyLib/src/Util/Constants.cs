/*
 * Defines the integer codes that the academy library stores and compares for pupils, plans,
 * payments, discounts, notifications, devices and reports. Many of those codes are paired with
 * Portuguese display labels. Codes come in three forms: nested enums, const fields and static
 * readonly fields. Several of them copy EnumsUtil members or alias one another, so different names
 * can hold the same number. Each static ConstantsList is built once by the static field
 * initializers from label and code pairs. The methods marked DataObjectMethod(Select) return a
 * list's GetNameValues() so Web Forms data sources can bind to it.
 */
using System.Collections.Generic;
using System.Linq;
using TalnoZa;
using System.ComponentModel;
using System.Web.UI.WebControls;
using Caldazo.Timeline.Api;
using Caldazo.FileServer.Client.Backup.Lib;

namespace Caldazo.Academy.Lib.Util
{
    /// <summary>
    /// Has no instance fields, so a Constants instance that a data source creates for an instance
    /// getter carries no state, and every instance reads the same static lists. The
    /// compiler-supplied public parameterless constructor is what lets an ObjectDataSource create
    /// that instance. Adding only a constructor that takes parameters would stop the instance
    /// getters from being bound this way.
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// Numbered like System.DayOfWeek, with Sunday as 0 and Saturday as 6, so
        /// (DaysOfWeek)(int)date.DayOfWeek converts without a lookup table. A Friday gives 5, which
        /// is DaysOfWeek.Friday.
        /// </summary>
        public enum DaysOfWeek
        {
            /// <summary>
            /// Sunday is 0, which is also the default of any enum. A DaysOfWeek field that is never
            /// assigned therefore reads as Sunday rather than as an invalid value.
            /// </summary>
            Sunday = 0,
            Monday = 1,
            Tuesday = 2,
            Wednesday = 3,
            Thursday = 4,
            Friday = 5,
            /// <summary>
            /// Saturday, 6, is the highest named value. Casting an int outside 0 to 6 still
            /// compiles but yields an unnamed value, which Enum.IsDefined reports as false.
            /// </summary>
            Saturday = 6
        }

        /// <summary>
        /// Numbered 1 to 12 like DateTime.Month, so (Month)date.Month needs no offset: a March date
        /// gives 3, Month.March. No member is 0, so default(Month) is an unnamed value rather than
        /// January.
        /// </summary>
        public enum Month
        {
            /// <summary>
            /// Starts at 1, not 0; an int 0 cast to Month matches no member, and MonthsConst has no
            /// entry for it.
            /// </summary>
            January = 1,
            February = 2,
            March = 3,
            April = 4,
            May = 5,
            June = 6,
            July = 7,
            August = 8,
            September = 9,
            October = 10,
            November = 11,
            /// <summary>
            /// December, 12, is the highest value. (Month)13 still compiles but names no month, so
            /// an int taken from outside this code can be checked with Enum.IsDefined before it is
            /// used.
            /// </summary>
            December = 12
        }

        /// <summary>
        /// Three reason codes, 0 to 2. ExtraClassesReasonsConst labels them in the same order and
        /// GetExtraClassesReasons returns that list.
        /// </summary>
        public enum ExtraClassesReasons
        {
            /// <summary>
            /// Experimental is 0, the enum default, so an unassigned ExtraClassesReasons field
            /// reads as Experimental.
            /// </summary>
            Experimental = 0,
            Replacement = 1,
            /// <summary>
            /// NoEnrollment, 2, is the last code; its label in ExtraClassesReasonsConst reads as
            /// having no enrolment.
            /// </summary>
            NoEnrollment = 2
        }

        /// <summary>
        /// MAIL_HISTORY.MAIL_HISTORY_TYPE of the automatic pupil e-mails: the values of
        /// EnumTypeOfEmail, which AutomaticMailManager writes there too.
        /// </summary>
        public enum PupilMailType
        {
            /// <summary>
            /// Each member takes its integer from an EnumsUtil.EnumTypeOfEmail member, so
            /// (int)PupilMailType.Birthday equals (int)EnumTypeOfEmail.PupilBirthday. A value read
            /// from the column therefore converts to either enum with a plain cast. Renumbering the
            /// EnumsUtil enum moves these values with it, because they are evaluated at compile
            /// time from that enum.
            /// </summary>
            Missing = (int)EnumsUtil.EnumTypeOfEmail.MissingPupils,
            Birthday = (int)EnumsUtil.EnumTypeOfEmail.PupilBirthday,
            NewPupil = (int)EnumsUtil.EnumTypeOfEmail.NewPupil,
            ExpirationNotice = (int)EnumsUtil.EnumTypeOfEmail.ExpirationNotice,
            /// <summary>
            /// The member name drops the Pupil prefix of its EnumsUtil counterpart; only the
            /// integer has to agree, not the name.
            /// </summary>
            ExaminationCloseToMaturity = (int)EnumsUtil.EnumTypeOfEmail.PupilExaminationCloseToMaturity
        }

        /// <summary>
        /// REL_PUPIL_CLASS.SCHEME_ITEM_ID of an enrolment that no plan item pays: 0 is a full
        /// scholarship and -10 a reservation (as the enrolment dialogs write them); -1000 is no
        /// plan item filter at all, so a disenrolment by it finds the enrolment whatever paid it.
        /// </summary>
        public enum InscriptionType
        {
            ExperimentalClass = -1000,
            Reserve = -10,
            /// <summary>
            /// FullScholarship is 0, the enum default, so an InscriptionType variable left
            /// unassigned reads as a full scholarship rather than as a reservation or the -1000
            /// value.
            /// </summary>
            FullScholarship = 0
        }

        /// <summary>
        /// PUPIL_CLASS.STATUS, as EnumPupilClassStatus.
        /// </summary>
        public enum PupilClassStatus
        {
            /// <summary>
            /// Each member copies an EnumPupilClassStatus integer under a different name: Inactive
            /// is Disabled, Active is Enabled and Scheduled is Schedule. Casting between the two
            /// enums keeps the number, so either one can be compared with the stored status.
            /// </summary>
            Inactive = (int)EnumsUtil.EnumPupilClassStatus.Disabled,
            Active = (int)EnumsUtil.EnumPupilClassStatus.Enabled,
            Scheduled = (int)EnumsUtil.EnumPupilClassStatus.Schedule
        }

        /// <summary>
        /// REL_PUPIL_SCHEME.STATUS of a plan in force (RelPupilSchemeStatus.Enabled).
        /// </summary>
        public enum ActiveStatus
        {
            /// <summary>
            /// Holds the same integer, 0, as RelPupilSchemeStatus.Enabled and
            /// RelPupilSchemeStatus.Working. Comparing a plan status with any of the three gives
            /// the same result. This enum has only this one named value.
            /// </summary>
            Active = 0
        }

        /// <summary>
        /// Three view modes, 0 to 2. ViewPupilClassesModesConst pairs each mode with a label, and
        /// GeViewPupilClassesModes returns that list.
        /// </summary>
        public enum ViewPupilClassesModes
        {
            General = 0,
            SpecificPeriod = 1,
            /// <summary>
            /// ExtraClasses, 2, is labelled in ViewPupilClassesModesConst as covering both extra
            /// classes and the registration of attendance, so one mode serves both.
            /// </summary>
            ExtraClasses = 2
        }

        /// <summary>
        /// Twelve entries, one per Month member in calendar order, each labelled with the
        /// Portuguese month name. The code passed for each entry is the Month member itself, so the
        /// values run from 1 for January to 12 for December, with no 0.
        /// </summary>
        public static readonly ConstantsList MonthsConst = new ConstantsList(new ConstantsList.NameValue[]
                                                                             {
                                                                                 new ConstantsList.NameValue(
                                                                                     "Janeiro",
                                                                                     Month.January),
                                                                                 new ConstantsList.NameValue(
                                                                                     "Fevereiro", 
                                                                                     Month.February),
                                                                                 new ConstantsList.NameValue(
                                                                                     "Março", 
                                                                                     Month.March),
                                                                                 new ConstantsList.NameValue(
                                                                                     "Abril", 
                                                                                     Month.April),
                                                                                 new ConstantsList.NameValue(
                                                                                     "Maio", 
                                                                                     Month.May), 
                                                                                 new ConstantsList.NameValue(
                                                                                     "Junho", 
                                                                                     Month.June),
                                                                                 new ConstantsList.NameValue(
                                                                                     "Julho", 
                                                                                     Month.July),
                                                                                 new ConstantsList.NameValue(
                                                                                     "Agosto", 
                                                                                     Month.August),
                                                                                 new ConstantsList.NameValue(
                                                                                     "Setembro", 
                                                                                     Month.September),
                                                                                 new ConstantsList.NameValue(
                                                                                     "Outubro", 
                                                                                     Month.October),
                                                                                 new ConstantsList.NameValue(
                                                                                     "Novembro", 
                                                                                     Month.November),
                                                                                 new ConstantsList.NameValue(
                                                                                     "Dezembro", 
                                                                                     Month.December)
                                                                             });

        /// <summary>
        /// An instance method, so an ObjectDataSource that names it first creates a Constants
        /// through the parameterless constructor. It returns the twelve entries of MonthsConst.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<ConstantsList.NameValue> GetMonths()
        {
            return MonthsConst.GetNameValues();
        }

        /// <summary>
        /// Gets the days of week (use this enum to convert back to DaysOfWeek type => DaysOfWeek)
        /// </summary>
        public static readonly ConstantsList DaysOfWeekConst = new ConstantsList(new ConstantsList.NameValue[]
                                                                                 {
                                                                                     new ConstantsList.NameValue(
                                                                                         "Domingo", 
                                                                                         DaysOfWeek.Sunday), 
                                                                                     new ConstantsList.NameValue(
                                                                                         "Segunda-Feira",
                                                                                             DaysOfWeek.Monday),
                                                                                     new ConstantsList.NameValue(
                                                                                         "Terça-Feira",
                                                                                             DaysOfWeek.Tuesday), 
                                                                                     new ConstantsList.NameValue(
                                                                                         "Quarta-Feira",
                                                                                             DaysOfWeek.Wednesday), 
                                                                                     new ConstantsList.NameValue(
                                                                                         "Quinta-Feira",
                                                                                             DaysOfWeek.Thursday), 
                                                                                     new ConstantsList.NameValue(
                                                                                         "Sexta-Feira",
                                                                                             DaysOfWeek.Friday), 
                                                                                     new ConstantsList.NameValue(
                                                                                         "Sábado", 
                                                                                         DaysOfWeek.Saturday)
                                                                                 });

        /// <summary>
        /// An instance method returning the seven entries of DaysOfWeekConst. They are declared
        /// from Sunday (0) to Saturday (6), the same order and numbering as System.DayOfWeek.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<ConstantsList.NameValue> GetDaysOfWeek()
        {
            return DaysOfWeekConst.GetNameValues();
        }

        /// <summary>
        /// Gets the extra classes reasons (use this enum to convert back to ExtraClassesReasons type -> ExtraClassesReasons)
        /// </summary>
        public static readonly ConstantsList ExtraClassesReasonsConst = new ConstantsList(new ConstantsList.NameValue[]
                                                                                          {
                                                                                              new ConstantsList.NameValue
                                                                                                  ("Aula Experimental",
                                                                                                   ExtraClassesReasons.
                                                                                                       Experimental),
                                                                                              new ConstantsList.NameValue
                                                                                                  ("Reposição",
                                                                                                   ExtraClassesReasons.
                                                                                                       Replacement),
                                                                                              new ConstantsList.NameValue
                                                                                                  ("Sem matrícula",
                                                                                                   ExtraClassesReasons.
                                                                                                       NoEnrollment)
                                                                                          });

        /// <summary>
        /// An instance method returning the three ExtraClassesReasons entries, 0 to 2, in the order
        /// they are declared in ExtraClassesReasonsConst.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<ConstantsList.NameValue> GetExtraClassesReasons()
        {
            return ExtraClassesReasonsConst.GetNameValues();
        }

        /// <summary>
        /// One entry per ViewPupilClassesModes member, in value order 0, 1, 2. The codes are enum
        /// members, like those of MonthsConst, not plain ints.
        /// </summary>
        public static readonly ConstantsList ViewPupilClassesModesConst = new ConstantsList(new ConstantsList.NameValue[]
                                                                                           {
                                                                                               new ConstantsList.
                                                                                                   NameValue("Geral",
                                                                                                             ViewPupilClassesModes
                                                                                                                 .
                                                                                                                 General),
                                                                                               new ConstantsList.
                                                                                                   NameValue(
                                                                                                   "Período Específico",
                                                                                                   ViewPupilClassesModes
                                                                                                       .SpecificPeriod),
                                                                                               new ConstantsList.
                                                                                                   NameValue(
                                                                                                   "Aulas Extra ou Registro de Presenças",
                                                                                                   ViewPupilClassesModes
                                                                                                       .ExtraClasses)
                                                                                           });

        /// <summary>
        /// The method name is GeViewPupilClassesModes, as declared. A data source that names it as
        /// its select method does so by string, so renaming the method is not caught by the
        /// compiler and only fails when the page binds.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<ConstantsList.NameValue> GeViewPupilClassesModes()
        {
            return ViewPupilClassesModesConst.GetNameValues();
        }

        /// <summary>
        /// Eleven entries for a scale from 0 to 10, each label starting with its own number. The
        /// codes are plain ints rather than members of a named constant class. The labels for 6, 8
        /// and 9 carry only a dash after the number, so those steps have no wording of their own.
        /// </summary>
        public static readonly ConstantsList LoadPerceptionConst = new ConstantsList(new ConstantsList.NameValue[]
                                                                                     {
                                                                                         new ConstantsList.NameValue(
                                                                                             "0  Repouso", 0),
                                                                                         new ConstantsList.NameValue(
                                                                                             "1  Muito, Muito Fácil", 1
                                                                                             ),
                                                                                         new ConstantsList.NameValue(
                                                                                             "2  Fácil", 2),
                                                                                         new ConstantsList.NameValue(
                                                                                             "3  Moderado", 3),
                                                                                         new ConstantsList.NameValue(
                                                                                             "4  Um Pouco Difícil", 4),
                                                                                         new ConstantsList.NameValue(
                                                                                             "5  Difícil", 5),
                                                                                         new ConstantsList.NameValue(
                                                                                             "6  -", 6),
                                                                                         new ConstantsList.NameValue(
                                                                                             "7  Muito Difícil", 7),
                                                                                         new ConstantsList.NameValue(
                                                                                             "8  -", 8),
                                                                                         new ConstantsList.NameValue(
                                                                                             "9  -", 9),
                                                                                         new ConstantsList.NameValue(
                                                                                             "10 Máximo", 10)
                                                                                     });

        /// <summary>
        /// Four filter codes, 0 to 3, declared const so they can be used as switch case labels. As
        /// consts, their values are copied into every assembly that uses them when that assembly is
        /// compiled, so changing a value here requires rebuilding those assemblies as well.
        /// </summary>
        public class DateFilters
        {
            /// <summary>
            /// 0 is also the default of an int, so a filter variable that was never set means all
            /// dates.
            /// </summary>
            public const int ALL_DATES = 0;
            public const int TODAY = 1;
            public const int FROM_TODAY = 2;
            /// <summary>
            /// EXPIRED, 3, is the highest filter code; 4 and above are not named.
            /// </summary>
            public const int EXPIRED = 3;
        }

        /// <summary>
        /// Pupil status codes held as static readonly ints rather than consts, so they cannot
        /// appear as switch case labels. Several names share one value: Locked, LockSchedule,
        /// ScheduledLocked and WaitingList are all 10, while Off, Canceled, Cancel and Ex are all
        /// 11. Code that compares values cannot tell an alias apart from the name it copies.
        /// </summary>
        public class PupilStatus
        {
            /// <summary>
            /// Normal, 0, is the first entry of PupilStatusConst, where it is labelled active.
            /// </summary>
            public static readonly int Normal = 0;
            /// <summary>
            /// Evaluation, 1, is not among the four entries of PupilStatusConst, so GetPupilStatus
            /// offers no label for a pupil stored with this code.
            /// </summary>
            public static readonly int Evaluation = 1;
            /// <summary>
            /// Fellow, 2, appears last in PupilStatusConst even though it is a lower code than Off,
            /// which appears second there.
            /// </summary>
            public static readonly int Fellow = 2;
            /// <summary>
            /// Prospect, 3, is listed third in PupilStatusConst and labelled as a prospect.
            /// </summary>
            public static readonly int Prospect = 3;
            /// <summary>
            /// Off is declared before Ex, which reads its value. Static field initializers run in
            /// textual order, so Ex gets 11. If Ex were moved above Off, it would read Off's
            /// default and hold 0.
            /// </summary>
            public static readonly int Off = 11;
            // The same codes as a plan's status (RelPupilSchemeStatus): up to 10 a pupil or plan
            // still counts (10 is locked), 11 is off or cancelled.
            public static readonly int Locked = 10;
            /// <summary>
            /// Locked is declared on the line above, so these three aliases each receive 10 once,
            /// when the type is initialized. Declared above Locked, they would hold 0.
            /// </summary>
            public static readonly int LockSchedule = Locked;
            public static readonly int ScheduledLocked = Locked;
            public static readonly int WaitingList = Locked;
            /// <summary>
            /// Canceled gets the literal 11 rather than a reference to Off, but the value is the
            /// same. Cancel on the next line copies this field, so it too is 11.
            /// </summary>
            public static readonly int Canceled = 11;
            public static readonly int Cancel = Canceled;
            /// <summary>
            /// Ex copies Off, so it is 11, the same value PupilStatusConst labels as inactive.
            /// </summary>
            public static readonly int Ex = Off;
            // Sub-statuses (parent status * 10 + digit, see EnumPupilSubStatus) given by the
            // attendance of a body-building pupil: attending (status Normal) or not (status Ex).
            public static readonly int Frequencia = (int)EnumsUtil.EnumPupilSubStatus.Adimplente;
            /// <summary>
            /// Both sub-status fields are read from EnumsUtil when PupilStatus is initialized; they
            /// have no entry in PupilStatusConst.
            /// </summary>
            public static readonly int Semfrequencia = (int)EnumsUtil.EnumPupilSubStatus.ExContract;
        }

        /// <summary>
        /// FICHE.STATUS as the fiche checks set it: off is expired, queued is the pupil's fiche
        /// in force (EnumFicheStatus).
        /// </summary>
        public class FicheStatus
        {
            /// <summary>
            /// Off copies the integer of EnumFicheStatus.Expired. Queued, Admitted and Active all
            /// resolve to the integer of Current, so once stored in FICHE.STATUS these three cannot
            /// be told apart.
            /// </summary>
            public static readonly int Off = (int)EnumsUtil.EnumFicheStatus.Expired;
            public static readonly int Queued = (int)EnumsUtil.EnumFicheStatus.Current;
            // A fiche brought in force from another program (049's PontoFitness, Enove).
            public static readonly int Admitted = (int)EnumsUtil.EnumFicheStatus.Current;
            /// <summary>
            /// Active is declared after Admitted, so it reads the value Admitted already holds.
            /// Placed above Admitted, it would read 0 instead.
            /// </summary>
            public static readonly int Active = Admitted;
        }

        /// <summary>
        /// PHYSICAL_ASSESSMENT.PHYSICAL_ASSESSMENT_TYPE of an assessment brought from another program
        /// (EnumPhysicalAssessmentType).
        /// </summary>
        public class PhysicalAssessmentType
        {
            /// <summary>
            /// PhysicalAssessmentType's only member. It carries the integer of
            /// EnumPhysicalAssessmentType.Imported under a different name.
            /// </summary>
            public static readonly int PreSaude = (int)EnumsUtil.EnumPhysicalAssessmentType.Imported;
        }

        /// <summary>
        /// Three situation codes, 0 to 2, labelled by PupilSituationConst and returned by
        /// GetPupilSituation.
        /// </summary>
        public class PupilSituation
        {
            /// <summary>
            /// NoPlan is 0, the default of an int, so an unset situation variable reads as having
            /// no plan.
            /// </summary>
            public static readonly int NoPlan = 0;
            public static readonly int Ok = 1;
            public static readonly int Late = 2;
        }

        /// <summary>
        /// Generic codes where enabled is 1 and disabled is 0, the reverse of RelPupilSchemeStatus,
        /// where 0 means a plan in force. A plan status of 0 read through this class would
        /// therefore look like Disable.
        /// </summary>
        public class Status
        {
            public static readonly int Enable = 1;
            /// <summary>
            /// Disable, 0, is the same number as EnrollStatus.Disenroll, and Enable, 1, the same as
            /// EnrollStatus.Enroll.
            /// </summary>
            public static readonly int Disable = 0;
            // A plan's locked and cancelled statuses (RelPupilSchemeStatus).
            public static readonly int Trancado = RelPupilSchemeStatus.Locked;
            public static readonly int Cancelado = RelPupilSchemeStatus.Canceled;
        }

        /// <summary>
        /// Short codes: 0 for an internal employee and 1 for an external personal trainer, labelled
        /// in EmployeeTypeConst. An int can be compared with them directly, but assigning an int to
        /// a short needs a cast.
        /// </summary>
        public class EmployeeType
        {
            public static readonly short Internal = 0;
            public static readonly short PersonalExternal = 1;
        }

        /// <summary>
        /// Five payment methods, 0 to 4, each listed once in PaymentTypeConst in value order.
        /// </summary>
        public class PaymentType
        {
            public static readonly int Money = 0;
            public static readonly int DebitCard = 1;
            public static readonly int CreditCard = 2;
            public static readonly int Check = 3;
            /// <summary>
            /// MoneyAccount, 4, is labelled 'Caderneta' in PaymentTypeConst. The label of
            /// ProductType.CreditMoney uses the same word.
            /// </summary>
            public static readonly int MoneyAccount = 4;
        }

        /// <summary>
        /// Each code equals the month count its name gives, so a code can be used directly as a
        /// number of months: Semiannual is 6, Annual is 12 and Biennial is 24. The values 5, 9 to
        /// 11 and 13 to 23 have no name.
        /// </summary>
        public class SchemeFidelityTypeOld
        {
            public static readonly int Monthly = 1;
            public static readonly int Bimonthly = 2;
            public static readonly int Quarterly = 3;
            public static readonly int Quadrimestral = 4;
            public static readonly int Semiannual = 6;
            /// <summary>
            /// SevenMonths, 7, comes after EightMonths in SchemeFidelityTypeConstOld, so that list
            /// is not in month order at this point.
            /// </summary>
            public static readonly int SevenMonths = 7;
            public static readonly int EightMonths = 8;
            /// <summary>
            /// Annual is 12; a plan of this code spans twelve months when the code is used as a
            /// month count.
            /// </summary>
            public static readonly int Annual = 12;
            /// <summary>
            /// Biennial, 24, is the largest code and the last entry of SchemeFidelityTypeConstOld.
            /// </summary>
            public static readonly int Biennial = 24;
        }


        /// <summary>
        /// Const codes 1 to 3 for what a discount applies to. 0 has no name, so an int left at its
        /// default matches none of them.
        /// </summary>
        public class DiscountImpact
        {
            public const int Pack = 1;
            public const int Product = 2;
            public const int Payment = 3;
        }

        /// <summary>
        /// Const codes 1 to 3. Going by the labels of AccordRuleConst, a rule covers all products,
        /// only the specified products, or all products except the specified ones.
        /// </summary>
        public class AccordRule
        {
            public const int All = 1;
            public const int AlwaysSpecified = 2;
            public const int NeverSpecified = 3;
        }

        /// <summary>
        /// Thirteen rule codes, 1 to 13, with no gaps. DiscountRuleTypeConst lists every one of
        /// them exactly once, though not in value order.
        /// </summary>
        public class DiscountRuleType
        {
            public static readonly int Period = 1;
            public static readonly int Quantity = 2;
            public static readonly int PaymentMethod = 3;
            public static readonly int FamilyMember = 4;
            /// <summary>
            /// CancelsOther, 5, is labelled in DiscountRuleTypeConst as ignoring the condition, and
            /// it is placed there after Parcels (11).
            /// </summary>
            public static readonly int CancelsOther = 5;
            public static readonly int Activity = 6;
            public static readonly int Category = 7;
            public static readonly int Product = 8;
            public static readonly int Accord = 9;
            public static readonly int Gender = 10;
            public static readonly int Parcels = 11;
            public static readonly int AdvancePayment = 12;
            /// <summary>
            /// SchemeAge, 13, is the highest rule code and the last entry of DiscountRuleTypeConst.
            /// </summary>
            public static readonly int SchemeAge = 13;
        }

        /// <summary>
        /// Four ways of splitting a payment into parcels, 0 to 3. The labels in ParcelRulesConst
        /// tell them apart: products and fees are either spread over every parcel or added to the
        /// first one, and monthly service parcels are either equal or proportional.
        /// </summary>
        public class ParcelRules
        {
            public static readonly int EqualParcels = 0;
            public static readonly int EqualParcelsWithProductsFirst = 1;
            public static readonly int EqualParcelsMoreExtraProductsInFirstParcel = 2;
            public static readonly int ProportionalParcelsMoreExtraProductsInFirstParcel = 3;
        }

        /// <summary>
        /// Only two codes, 2 and 11; the numbers between them and below 2 are unnamed here.
        /// FrequencyTypeConst lists both.
        /// </summary>
        public class FrequencyType
        {
            public static readonly int Weekly = 2;
            public static readonly int Limited = 11;
        }

        /// <summary>
        /// Seven const comparison codes, 1 to 7. Going by the labels in InclusionRoleConst, 2 and 3
        /// test for inclusion or exclusion, 4 to 7 compare values, and 1 means no test applies.
        /// </summary>
        public class InclusionRole
        {
            /// <summary>
            /// NotApplicable is 1, not 0, so a default int of 0 is not a valid inclusion role.
            /// </summary>
            public const int NotApplicable = 1;
            public const int Including = 2;
            public const int Excluding = 3;
            public const int LessOrEqual = 4;
            public const int GreaterOrEqual = 5;
            public const int Diff = 6;
            public const int Equal = 7;
        }

        /// <summary>
        /// Codes 1 to 7 that serve as both a position and a count. FamilyMemberConst labels them
        /// first to seventh, while FamilyMemberQuantityConst labels the same values one to seven.
        /// </summary>
        public class FamilyMember
        {
            public static readonly int First = 1;
            public static readonly int Second = 2;
            public static readonly int Third = 3;
            public static readonly int Fourth = 4;
            public static readonly int Fifth = 5;
            public static readonly int Sixth = 6;
            public static readonly int Seventh = 7;
        }

        /// <summary>
        /// Plan status codes held as consts: 0 is in force (Enabled, also named Working), 10
        /// locked, 11 cancelled and 12 removed. Status.Trancado and Status.Cancelado copy 10 and
        /// 11, and PupilStatus reuses 10 and 11 for its own locked and off codes.
        /// </summary>
        public class RelPupilSchemeStatus
        {
            public const int Enabled = 0;
            /// <summary>
            /// Working is an alias of Enabled, so both are 0, the same as ActiveStatus.Active.
            /// </summary>
            public const int Working = Enabled;
            public const int Locked = 10;
            public const int Canceled = 11;
            /// <summary>
            /// Removed, 12, is the only plan status with no equal in PupilStatus.
            /// RelPupilSchemeStatusConst lists it last.
            /// </summary>
            public const int Removed = 12;
        }

        /// <summary>
        /// Groups its own operation-type codes and label list. Inside Deal, the names OperationType
        /// and OperationTypeConst refer to Deal's members, not to Constants.OperationType and
        /// Constants.OperationTypeConst, which use different numbers.
        /// </summary>
        public class Deal
        {
            /// <summary>
            /// An instance method of Deal, so a data source bound to it creates a Deal, not a
            /// Constants. It returns Deal.OperationTypeConst, where income is 1 and expense is 2.
            /// </summary>
            [DataObjectMethod(DataObjectMethodType.Select)]
            public List<ConstantsList.NameValue> GetOperationTypes()
            {
                return OperationTypeConst.GetNameValues();
            }

            /// <summary>
            /// C# name lookup resolves OperationType here to Deal.OperationType, so the codes are
            /// Income 1, Expense 2 and Canceled 3, in that order. The outer
            /// Constants.OperationTypeConst uses Expense 0 and Income 1 instead.
            /// </summary>
            public static readonly ConstantsList OperationTypeConst = new ConstantsList(new ConstantsList.NameValue[]
                                                                                        {
                                                                                            new ConstantsList.NameValue(
                                                                                                "Receita",
                                                                                                OperationType.Income),
                                                                                            new ConstantsList.NameValue(
                                                                                                "Despesa",
                                                                                                OperationType.Expense),
                                                                                            new ConstantsList.NameValue(
                                                                                                "Cancelada",
                                                                                                OperationType.Canceled)
                                                                                        });

            /// <summary>
            /// Codes 1 to 3. In Constants.OperationType, Income is also 1 but Expense is 0, and in
            /// the OperationTypes enum, 2 is an exit. An operation value must therefore be read
            /// with the set it came from.
            /// </summary>
            public class OperationType
            {
                public static readonly int Income = 1;
                public static readonly int Expense = 2;
                public static readonly int Canceled = 3;
            }
        }

        /// <summary>
        /// Short codes 1 to 6 for the reason behind a payment, each labelled in PaymentRasonConst
        /// in value order.
        /// </summary>
        public class PaymentRason
        {
            public static readonly short Enrollement = 1;
            public static readonly short ReEnrollement = 2;
            public static readonly short Renew = 3;
            public static readonly short Upgrade = 4;
            /// <summary>
            /// Downgrade, 5, and Upgrade, 4, are labelled in PaymentRasonConst with a down arrow
            /// and an up arrow before the word for fidelity.
            /// </summary>
            public static readonly short Downgrade = 5;
            public static readonly short ChangeProduct = 6;
        }

        /// <summary>
        /// Codes -1 to 2. Going by the labels, -1 is cancelled, 0 unpaid, 1 paid and 2 paid with a
        /// post-dated payment. PayStatusConst lists all four, while PayStatusConst2 leaves out -1
        /// and relabels 0 and 1.
        /// </summary>
        public class PayStatus
        {
            /// <summary>
            /// Canceled is -1, the only negative code, so a check such as status &gt;= NotPaid
            /// excludes cancelled payments and includes the other three.
            /// </summary>
            public static readonly int Canceled = -1;
            public static readonly int NotPaid = 0;
            public static readonly int Paid = 1;
            public static readonly int PaidSchedule = 2;
        }

        /// <summary>
        /// Short codes: 0 for monthly and 1 for daily, labelled in that order by
        /// HistoryPupilModeConst.
        /// </summary>
        public class HistoryPupilMode
        {
            public static readonly short Monthly = 0;
            public static readonly short Daily = 1;
        }

        /// <summary>
        /// Short codes 1 to 3, in the order before training, training and after training, labelled
        /// by TraningTypeConst. 0 is not named.
        /// </summary>
        public class TraningType
        {
            public static readonly short BeforeTraining = 1;
            public static readonly short Training = 2;
            public static readonly short AfterTraining = 3;
        }

        /// <summary>
        /// Going by the labels of EmployeeCommissionTypeConst, 0 is no commission, 1 is one rate
        /// for all classes, and 2 is a percentage set on each class. GetEmployeeCommissonTypes is
        /// static, unlike most of the getters.
        /// </summary>
        public class EmployeeCommissionType
        {
            public static readonly int NotCommission = 0;
            public static readonly int SameOnAllPupilClasses = 1;
            public static readonly int ByPupilClasses = 2;
        }

        /// <summary>
        /// Seven log codes, 0 to 6, with 0 as a catch-all for other entries. Their labels live in
        /// LogTypeConst, which GetLogType returns.
        /// </summary>
        public class LogNature
        {
            public static readonly int Others = 0;
            public static readonly int ExcludingPayment = 1;
            public static readonly int CancellingPayment = 2;
            public static readonly int ChangingPupilSchemeDiscount = 3;
            public static readonly int ChangingPupilSchemeDate = 4;
            public static readonly int ExcludingPromoter = 5;
            public static readonly int IncludingPromoter = 6;
        }

        /// <summary>
        /// Right-hand fingers are 0 to 4 and left-hand fingers 5 to 9, each hand running from thumb
        /// to little finger. So code / 5 gives the hand (0 right, 1 left) and code % 5 gives the
        /// finger (0 thumb to 4 little). For example, LeftIndexFinger 6 gives hand 1 and finger 1.
        /// </summary>
        public class FingerPrint
        {
            public static readonly short RightMinimumFinger = 4;
            public static readonly short RightRingFinger = 3;
            public static readonly short RightMiddleFinger = 2;
            public static readonly short RightIndexFinger = 1;
            public static readonly short RightThumb = 0;
            public static readonly short LeftMinimumFinger = 9;
            public static readonly short LeftRingFinger = 8;
            public static readonly short LeftMiddleFinger = 7;
            public static readonly short LeftIndexFinger = 6;
            public static readonly short LeftThumb = 5;
            /// <summary>
            /// Undetermined, 10, lies outside the 0 to 9 range of the fingers, so the hand and
            /// finger arithmetic does not hold for it: 10 / 5 gives 2.
            /// </summary>
            public static readonly short Undetermined = 10;
        }

        /// <summary>
        /// Three stored states, 0 to 2. NotificationsStatusTypeConst lists only these three, so the
        /// filter value -2 never appears as a label.
        /// </summary>
        public class NotificationsStatus
        {
            public static readonly int Waiting = 0;
            public static readonly int Analysis = 1;
            public static readonly int Resolved = 2;
            // A filter value only (Notifications.SelectNotifications): every status but Resolved.
            public static readonly int AllExceptResolved = -2;
        }

        /// <summary>
        /// 0 is disenrolled and 1 enrolled, the same numbers as Status.Disable and Status.Enable.
        /// </summary>
        public class EnrollStatus
        {
            public static readonly int Disenroll = 0;
            public static readonly int Enroll = 1;
        }

        /// <summary>
        /// Three nature codes, 0 to 2, with 0 as a catch-all for other notifications, labelled in
        /// that order by NotificationsNatureTypeConst.
        /// </summary>
        public class NotificationsNature
        {
            public static readonly int Others = 0;
            public static readonly int WaitingList = 1;
            public static readonly int PupilWithoutEnrolled = 2;
        }

        /// <summary>
        /// Three release rules, 0 to 2. By the labels of ProductReleaseRuleTypeConst, 0 is a
        /// schedule rule, 1 the schedule of a class, and 2 the schedule rule combined with limited
        /// frequency.
        /// </summary>
        public class ProductReleaseRule
        {
            public static readonly int CategorySchedule = 0;
            public static readonly int PupilClassSchedule = 1;
            public static readonly int CategoryScheduleAndFrequencyLimited = 2;
        }

        /// <summary>
        /// Holds a single code, the escort connection type; PersonConnectionTypeConst lists it as
        /// its only entry.
        /// </summary>
        public class PersonConnectionType
        {
            /// <summary>
            /// Has no initializer, so as a static field it holds the default of short, 0. The
            /// single entry of PersonConnectionTypeConst therefore carries 0.
            /// </summary>
            public static readonly short Escort;
        }

        /// <summary>
        /// Const short codes arranged in bands. 1 to 8 cover parents, children, siblings and
        /// spouses; 100 to 103 cover uncles, aunts, nephews and nieces; 1000 is a friend and 10000
        /// is no relationship. The gaps between bands leave unused numbers.
        /// </summary>
        public class PersonRelationship
        {
            public const short Father = 1;
            public const short Mother = 2;
            public const short Son = 3;
            public const short Daughter = 4;
            public const short Brother = 5;
            public const short Sister = 6;
            public const short Husband = 7;
            public const short Wife = 8;
            public const short Uncle = 100;
            public const short Aunt = 101;
            public const short Nephew = 102;
            public const short Niece = 103;
            public const short Friend = 1000;
            /// <summary>
            /// None is 10000, which still fits in a short, whose maximum is 32767.
            /// </summary>
            public const short None = 10000;
        }

        /// <summary>
        /// -1 means no class enrolment. From 0 up, the value is the minimum number of schedules to
        /// enrol in, so MinimumTwice, 2, is labelled as at least two schedules, and 0 makes
        /// enrolment optional.
        /// </summary>
        public class ProductEnrollRule
        {
            /// <summary>
            /// NotEnroll is the only negative rule, so a check such as rule &gt; MinimumNothing
            /// picks exactly the rules that demand at least one schedule.
            /// </summary>
            public static readonly short NotEnroll = -1;
            public static readonly short MinimumNothing = 0;
            public static readonly short MinimumOnce = 1;
            public static readonly short MinimumTwice = 2;
            public static readonly short MinimumTreetimes = 3;
            public static readonly short MinimumFourtimes = 4;
            public static readonly short MinimumFivetimes = 5;
            public static readonly short MinimumSixtimes = 6;
            public static readonly short MinimumSeventimes = 7;
        }

        /// <summary>
        /// Four fine scopes, 0 to 3. Going by the labels in FineTypeConst, a fine applies to the
        /// whole payment, only to the plan, only to the plan's overdue months, or to the plan
        /// except when its fidelity is longer than monthly.
        /// </summary>
        public class FineType
        {
            public static readonly int AllPayment = 0;
            public static readonly int OnlySchemeProducts = 1;
            public static readonly int OnlySchemeProductsOverdueMonths = 2;
            public static readonly int OnlySchemeMonthly = 3;
        }

        /// <summary>
        /// 0 means a percentage and 1 a fixed amount; FineModeConst labels them '%' and 'reais'.
        /// </summary>
        public class FineMode
        {
            public static readonly int Percent = 0;
            public static readonly int Value = 1;
        }

        /// <summary>
        /// Seven product kinds, 0 to 6, each listed once in ProductTypeConst in value order.
        /// SimpleProduct is 0, the default of an int.
        /// </summary>
        public class ProductType
        {
            public static readonly int SimpleProduct = 0;
            public static readonly int MonthlyService = 1;
            public static readonly int EventualService = 2;
            public static readonly int Impost = 3;
            public static readonly int CreditMoney = 4;
            public static readonly int CreditPersonalTrainer = 5;
            public static readonly int MaintenanceImpost = 6;
        }

        /// <summary>
        /// Three visitor codes: 0 visitor, 1 personal trainer and 2 companion. The companion label
        /// here matches the single entry of PersonConnectionTypeConst, but the codes differ (2
        /// here, 0 there).
        /// </summary>
        public class VisitorType
        {
            public static readonly int Visitor = 0;
            public static readonly int PersonalTrainer = 1;
            public static readonly int Companion = 2;
        }

        /// <summary>
        /// Expense is 0, Income 1 and Canceled 3, with 2 unnamed. This differs from
        /// Deal.OperationType (Income 1, Expense 2) and from the OperationTypes enum (Entrance 1,
        /// Exit 2).
        /// </summary>
        public class OperationType
        {
            public static readonly int Expense = 0;
            public static readonly int Income = 1;
            public static readonly int Canceled = 3;
        }

        /// <summary>
        /// OPERATION_TYPE of a cash-flow row: Entrada = 1, Saída = 2, Transferência = 3,
        /// Sem movimentação = 0.
        /// </summary>
        public enum OperationTypes
        {
            /// <summary>
            /// NoMovimentation is 0, the enum default, so an unset OperationTypes value reads as no
            /// movement.
            /// </summary>
            NoMovimentation = 0,
            Entrance = 1,
            Exit = 2,
            /// <summary>
            /// Transfer, 3, shares its integer with both OperationType.Canceled and
            /// Deal.OperationType.Canceled. The sets share numbers but not meanings.
            /// </summary>
            Transfer = 3
        }

        /// <summary>
        /// Two codes numbered from 3: 3 for access granted and 4 for access denied. 0 to 2 have no
        /// name here.
        /// </summary>
        public class TurnstileAccess
        {
            public static readonly int AccessGranted = 3;
            public static readonly int AccessDenied = 4;
        }

        /// <summary>
        /// 0 groups the birthday report by day and 1 by location;
        /// BirthdayReportGroupingCriterionsTypeConst labels them in that order.
        /// </summary>
        public class BirthdayReportGroupingCriterions
        {
            public static readonly int ByDayCriterion = 0;
            public static readonly int ByRoomCriterion = 1;
        }

        /// <summary>
        /// 0 orders the birthday report by day and 1 by name. The numbers for by day match those in
        /// the grouping criterions, but the two sets are separate.
        /// </summary>
        public class BirthdayReportOrderingCriterions
        {
            public static readonly int ByDayCriterion = 0;
            public static readonly int ByNameCriterion = 1;
        }

        /// <summary>
        /// 0 shows only the day of birth and 1 the full birth date, labelled in that order by
        /// BirthdayReportBirthdateExhibitionCriterionTypeConst.
        /// </summary>
        public class BirthdayReportBirthdateExhibitionCriterion
        {
            public static readonly int DayOnly = 0;
            public static readonly int Birthdate = 1;
        }

        /// <summary>
        /// Turnstile and FingerPrintReader are const ints while Printer is a const short, so
        /// ProviderTypeConst builds its entries from codes of two types.
        /// </summary>
        public class ProviderType
        {
            public const int Turnstile = 0;
            public const int FingerPrintReader = 1;
            /// <summary>
            /// Printer, 2, is declared short. Comparing it with an int promotes it, so it matches
            /// an int 2.
            /// </summary>
            public const short Printer = 2;
        }

        /// <summary>
        /// 0 means notices are not accepted and 1 means they are. The class name is
        /// ExpiratioNotice, as declared, and ExpiratioNoticeTypes returns its list.
        /// </summary>
        public class ExpiratioNotice
        {
            public static readonly int NotAcceptShipping = 0;
            public static readonly int AcceptShipping = 1;
        }

        /// <summary>
        /// Short codes in connection order: 0 disconnected, 1 connecting and 2 connected, listed in
        /// that order by ProviderSituationConst.
        /// </summary>
        public class ProviderSituation
        {
            public static readonly short Disconnected = 0;
            public static readonly short Connecting = 1;
            public static readonly short Connected = 2;
        }

        /// <summary>
        /// Filter kinds 0 to 3. All is 0, the enum default, so an unset FilterType means all.
        /// </summary>
        public enum FilterType
        {
            All = 0,
            Name = 1,
            Code = 2,
            /// <summary>
            /// CodeError, 3, is the last member. No label list in this class refers to FilterType.
            /// </summary>
            CodeError = 3
        }

        /// <summary>
        /// Static, so a data source calls it without creating a Constants. PupilStatusConst offers
        /// only four codes: active 0, inactive 11, prospect 3 and scholarship 2. A bound list
        /// showing a pupil stored with status 1 or 10 finds no matching item.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<ConstantsList.NameValue> GetPupilStatus()
        {
            return PupilStatusConst.GetNameValues();
        }

        /// <summary>
        /// Static; returns the three PupilSituation entries in value order, so the first item of a
        /// bound list is the no-plan situation, 0.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<ConstantsList.NameValue> GetPupilSituation()
        {
            return PupilSituationConst.GetNameValues();
        }

        /// <summary>
        /// Static. Its name differs from the list it returns, StatusConst, which holds
        /// Status.Enable (1) first and Status.Disable (0) second. Status.Trancado and
        /// Status.Cancelado are not offered.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<ConstantsList.NameValue> GetGeneralStatus()
        {
            return StatusConst.GetNameValues();
        }

        /// <summary>
        /// An instance method whose name repeats Type; a data source naming it must use this exact
        /// spelling. Returns the five payment methods, 0 to 4.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<ConstantsList.NameValue> GetPaymentTypeType()
        {
            return PaymentTypeConst.GetNameValues();
        }

        /// <summary>
        /// Returns the nine entries of SchemeFidelityTypeConstOld, each code a month count from 1
        /// to 24.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<ConstantsList.NameValue> GetSchemeFidelityTypeOld()
        {
            return SchemeFidelityTypeConstOld.GetNameValues();
        }

        /// <summary>
        /// Returns the three discount targets, codes 1 to 3, in value order.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<ConstantsList.NameValue> GetDiscountImpact()
        {
            return DiscountImpactConst.GetNameValues();
        }

        /// <summary>
        /// Returns all thirteen discount rule codes, in the order of DiscountRuleTypeConst rather
        /// than numeric order.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<ConstantsList.NameValue> GetDiscountRuleType()
        {
            return DiscountRuleTypeConst.GetNameValues();
        }

        /// <summary>
        /// Static, unlike its instance neighbours; returns the four parcel rules, 0 to 3. Switching
        /// a getter between static and instance changes whether a bound data source must create a
        /// Constants first.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<ConstantsList.NameValue> GetParcelRules()
        {
            return ParcelRulesConst.GetNameValues();
        }

        /// <summary>
        /// Returns the two frequency codes: 2 for weekly, then 11 for limited.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<ConstantsList.NameValue> GetFrequencyType()
        {
            return FrequencyTypeConst.GetNameValues();
        }

        /// <summary>
        /// Returns the seven comparison codes, 1 to 7, in value order, with not applicable first.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<ConstantsList.NameValue> GetInclusionRole()
        {
            return InclusionRoleConst.GetNameValues();
        }

        /// <summary>
        /// Returns the ordinal labels for codes 1 to 7. The cardinal labels for the same codes are
        /// in FamilyMemberQuantityConst.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<ConstantsList.NameValue> GetFamilyMember()
        {
            return FamilyMemberConst.GetNameValues();
        }

        /// <summary>
        /// Returns four plan statuses: 0, 10, 11 and 12. Working needs no entry because it equals
        /// Enabled.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<ConstantsList.NameValue> GetRelPupilSchemeStatus()
        {
            return RelPupilSchemeStatusConst.GetNameValues();
        }

        /// <summary>
        /// Returns PayStatusConst, with all four payment states including cancelled (-1).
        /// PayStatusConst2 is a three-entry variant without it.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<ConstantsList.NameValue> GetPayStatus()
        {
            return PayStatusConst.GetNameValues();
        }

        /// <summary>
        /// Returns the three training phases, 1 to 3. The method name follows TraningType's
        /// spelling.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<ConstantsList.NameValue> GetTraningTypes()
        {
            return TraningTypeConst.GetNameValues();
        }

        /// <summary>
        /// Static; returns the three commission modes, 0 to 2. The name is
        /// GetEmployeeCommissonTypes, as declared, and data source markup has to match it.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<ConstantsList.NameValue> GetEmployeeCommissonTypes()
        {
            return EmployeeCommissionTypeConst.GetNameValues();
        }

        /// <summary>
        /// Returns LogTypeConst, which labels the LogNature codes 0 to 6; the list's name does not
        /// follow its code class's name.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<ConstantsList.NameValue> GetLogType()
        {
            return LogTypeConst.GetNameValues();
        }

        /// <summary>
        /// Returns eleven entries: the ten finger codes and Undetermined (10).
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<ConstantsList.NameValue> GetFingerPrintType()
        {
            return FingerPrintConst.GetNameValues();
        }

        /// <summary>
        /// Returns three notification states, 0 to 2. The filter-only value -2 has no entry. The
        /// name is GetNotificatiosStatusType, as declared.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<ConstantsList.NameValue> GetNotificatiosStatusType()
        {
            return NotificationsStatusTypeConst.GetNameValues();
        }

        /// <summary>
        /// Returns two entries: disenrolled (0) first, then enrolled (1).
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<ConstantsList.NameValue> GetEnrollStatus()
        {
            return EnrollStatusConst.GetNameValues();
        }

        /// <summary>
        /// Returns the three notification natures, 0 to 2, in value order.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<ConstantsList.NameValue> GetNotificationsNatureType()
        {
            return NotificationsNatureTypeConst.GetNameValues();
        }

        /// <summary>
        /// Returns the three product release rules, 0 to 2, in value order.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<ConstantsList.NameValue> GetProductReleaseRuleType()
        {
            return ProductReleaseRuleTypeConst.GetNameValues();
        }

        /// <summary>
        /// Returns the single escort entry, whose code is 0 because Escort has no initializer.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<ConstantsList.NameValue> GetPersonConnectionTypes()
        {
            return PersonConnectionTypeConst.GetNameValues();
        }

        /// <summary>
        /// Returns the relationship labels of PersonRelationshipConst. Their codes span from 1 up
        /// to 10000, so a bound control gets values from several bands.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<ConstantsList.NameValue> GetPersonRelationships()
        {
            return PersonRelationshipConst.GetNameValues();
        }

        /// <summary>
        /// Returns nine enrolment rules, from -1 (no class enrolment) up to 7 (at least seven
        /// schedules).
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<ConstantsList.NameValue> GetProductEnrollRuleType()
        {
            return ProductEnrollRuleTypeConst.GetNameValues();
        }

        /// <summary>
        /// Returns the four fine scopes, 0 to 3, in value order.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<ConstantsList.NameValue> GetFineTypes()
        {
            return FineTypeConst.GetNameValues();
        }

        /// <summary>
        /// Returns the seven product kinds, 0 to 6, in value order.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<ConstantsList.NameValue> GetProductType()
        {
            return ProductTypeConst.GetNameValues();
        }

        /// <summary>
        /// Returns the three visitor codes, 0 to 2.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<ConstantsList.NameValue> GetVisitorTypes()
        {
            return VisitorTypeConst.GetNameValues();
        }

        /// <summary>
        /// Returns the outer OperationTypeConst, where Expense is 0 and Income 1, not the Deal list
        /// in which Expense is 2.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<ConstantsList.NameValue> GetOperationType()
        {
            return OperationTypeConst.GetNameValues();
        }

        /// <summary>
        /// An instance method whose name lacks the Get prefix. Returns the two turnstile results, 3
        /// then 4.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<ConstantsList.NameValue> TurnstileAccessType()
        {
            return TurnstileAccessTypeConst.GetNameValues();
        }

        /// <summary>
        /// Returns the two grouping choices, by day (0) and by location (1).
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<ConstantsList.NameValue> BirthdayReportGroupingCriterionsType()
        {
            return BirthdayReportGroupingCriterionsTypeConst.GetNameValues();
        }

        /// <summary>
        /// Returns the two ordering choices, by day (0) and by name (1).
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<ConstantsList.NameValue> BirthdayReportOrderingCriterionsType()
        {
            return BirthdayReportOrderingCriterionsTypeConst.GetNameValues();
        }

        /// <summary>
        /// Returns the two display choices: day only (0) or full birth date (1).
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<ConstantsList.NameValue> BirthdayReportBirthdateExhibitionCriterionType()
        {
            return BirthdayReportBirthdateExhibitionCriterionTypeConst.GetNameValues();
        }

        /// <summary>
        /// Returns the three device kinds, 0 to 2, whose codes mix int and short.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<ConstantsList.NameValue> GetProviderTypes()
        {
            return ProviderTypeConst.GetNameValues();
        }

        /// <summary>
        /// Returns the two notice choices: not accepted (0) and accepted (1).
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<ConstantsList.NameValue> ExpiratioNoticeTypes()
        {
            return ExpiratioNoticeConst.GetNameValues();
        }

        /// <summary>
        /// Returns the three connection states, 0 to 2, in connection order.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public List<ConstantsList.NameValue> GetProviderSituations()
        {
            return ProviderSituationConst.GetNameValues();
        }

        #region ConstantLists
        /// <summary>
        /// Four entries, in the order active (0), inactive (11), prospect (3) and scholarship
        /// holder (2). The inactive entry uses Off, so a pupil stored with any alias of 11
        /// (Canceled, Cancel or Ex) shows that same label. No list field reads another list field,
        /// so the textual order of these initializers does not matter today. A new list built from
        /// an existing one must come after it, or it would read null.
        /// </summary>
        public static readonly ConstantsList PupilStatusConst = new ConstantsList(new ConstantsList.NameValue[]
                                                                                  {
                                                                                      new ConstantsList.NameValue(
                                                                                          "Ativo",
                                                                                          PupilStatus.Normal),
                                                                                      new ConstantsList.NameValue(
                                                                                          "Inativo",
                                                                                          PupilStatus.Off),
                                                                                      new ConstantsList.NameValue(
                                                                                          "Prospecto",
                                                                                          PupilStatus.Prospect),
                                                                                      new ConstantsList.NameValue(
                                                                                          "Bolsista",
                                                                                          PupilStatus.Fellow)
                                                                                  });

        /// <summary>
        /// Three entries in value order: no plan (0), up to date (1) and late (2).
        /// </summary>
        public static readonly ConstantsList PupilSituationConst = new ConstantsList(new ConstantsList.NameValue[]
                                                                                     {
                                                                                         new ConstantsList.NameValue(
                                                                                             "Sem Plano",
                                                                                             PupilSituation.NoPlan),
                                                                                         new ConstantsList.NameValue(
                                                                                             "Em Dia", PupilSituation.Ok
                                                                                             ),
                                                                                         new ConstantsList.NameValue(
                                                                                             "Atrasado",
                                                                                             PupilSituation.Late)
                                                                                     });

        /// <summary>
        /// Enable (1) is listed before Disable (0), so entry order is not value order here.
        /// </summary>
        public static readonly ConstantsList StatusConst = new ConstantsList(new ConstantsList.NameValue[]
                                                                             {
                                                                                 new ConstantsList.NameValue("Ativo",
                                                                                                             Status.
                                                                                                                 Enable),
                                                                                 new ConstantsList.NameValue(
                                                                                     "Desativado", Status.Disable)
                                                                             });

        /// <summary>
        /// Two entries with short codes: internal employee (0) and external personal trainer (1).
        /// </summary>
        public static readonly ConstantsList EmployeeTypeConst = new ConstantsList(new ConstantsList.NameValue[]
                                                                                   {
                                                                                       new ConstantsList.NameValue(
                                                                                           "Funcionário Interno",
                                                                                           EmployeeType.Internal),
                                                                                       new ConstantsList.NameValue(
                                                                                           "Personal Externo",
                                                                                           EmployeeType.PersonalExternal
                                                                                           )
                                                                                   });

        /// <summary>
        /// Five entries in value order, 0 to 4: cash, debit card, credit card, cheque and the
        /// 'Caderneta' account.
        /// </summary>
        public static readonly ConstantsList PaymentTypeConst = new ConstantsList(new ConstantsList.NameValue[]
                                                                                  {
                                                                                      new ConstantsList.NameValue(
                                                                                          "Dinheiro", PaymentType.Money),
                                                                                      new ConstantsList.NameValue(
                                                                                          "Cartão de Débito",
                                                                                          PaymentType.DebitCard),
                                                                                      new ConstantsList.NameValue(
                                                                                          "Cartão de Crédito",
                                                                                          PaymentType.CreditCard),
                                                                                      new ConstantsList.NameValue(
                                                                                          "Cheque", PaymentType.Check),
                                                                                      new ConstantsList.NameValue(
                                                                                          "Caderneta",
                                                                                          PaymentType.MoneyAccount)
                                                                                  });

        /// <summary>
        /// Nine entries, one per SchemeFidelityTypeOld code. After Semiannual comes EightMonths (8)
        /// and then SevenMonths (7), so from that point the array is not sorted by months.
        /// </summary>
        public static readonly ConstantsList SchemeFidelityTypeConstOld = new ConstantsList(new ConstantsList.NameValue
                                                                                                [] {
                                                                                                       new ConstantsList.
                                                                                                           NameValue(
                                                                                                           "Mensal",
                                                                                                           SchemeFidelityTypeOld
                                                                                                               .Monthly),
                                                                                                       new ConstantsList.
                                                                                                           NameValue(
                                                                                                           "Bimestral",
                                                                                                           SchemeFidelityTypeOld
                                                                                                               .Bimonthly),
                                                                                                       new ConstantsList.
                                                                                                           NameValue(
                                                                                                           "Trimestral",
                                                                                                           SchemeFidelityTypeOld
                                                                                                               .
                                                                                                               Quarterly),
                                                                                                       new ConstantsList.
                                                                                                           NameValue(
                                                                                                           "Quadrimestral",
                                                                                                           SchemeFidelityTypeOld
                                                                                                               .
                                                                                                               Quadrimestral),
                                                                                                       new ConstantsList.
                                                                                                           NameValue(
                                                                                                           "Semestral",
                                                                                                           SchemeFidelityTypeOld
                                                                                                               .
                                                                                                               Semiannual),
                                                                                                       new ConstantsList.
                                                                                                           NameValue(
                                                                                                           "Octomestral",
                                                                                                           SchemeFidelityTypeOld
                                                                                                               .
                                                                                                               EightMonths),
                                                                                                       new ConstantsList.
                                                                                                           NameValue(
                                                                                                           "Sete Meses",
                                                                                                           SchemeFidelityTypeOld
                                                                                                               .
                                                                                                               SevenMonths),
                                                                                                       new ConstantsList.
                                                                                                           NameValue(
                                                                                                           "Anual",
                                                                                                           SchemeFidelityTypeOld
                                                                                                               .Annual),
                                                                                                       new ConstantsList.
                                                                                                           NameValue(
                                                                                                           "Bienal",
                                                                                                           SchemeFidelityTypeOld
                                                                                                               .Biennial)
                                                                                                   });

        /// <summary>
        /// Three entries in value order: package (1), product or service (2) and payment (3).
        /// </summary>
        public static readonly ConstantsList DiscountImpactConst = new ConstantsList(new ConstantsList.NameValue[]
                                                                                     {
                                                                                         new ConstantsList.NameValue(
                                                                                             "Pacote",
                                                                                             DiscountImpact.Pack),
                                                                                         new ConstantsList.NameValue(
                                                                                             "Produto ou Serviço",
                                                                                             DiscountImpact.Product),
                                                                                         new ConstantsList.NameValue(
                                                                                             "Pagamento",
                                                                                             DiscountImpact.Payment)
                                                                                     });

        /// <summary>
        /// Three entries in value order, 1 to 3: all products, only those specified, and all but
        /// those specified.
        /// </summary>
        public static readonly ConstantsList AccordRuleConst = new ConstantsList(new ConstantsList.NameValue[]
                                                                                 {
                                                                                     new ConstantsList.NameValue(
                                                                                         "Todos os produtos",
                                                                                         AccordRule.All),
                                                                                     new ConstantsList.NameValue(
                                                                                         "Somente os especificados",
                                                                                         AccordRule.AlwaysSpecified),
                                                                                     new ConstantsList.NameValue(
                                                                                         "Todos, exceto os especificados",
                                                                                         AccordRule.NeverSpecified)
                                                                                 });

        /// <summary>
        /// Thirteen entries, each rule code exactly once. Period (1) is labelled as fidelity and
        /// Category (7) as a special schedule. CancelsOther (5) is moved down after Parcels (11),
        /// so an entry's position is not its code minus one.
        /// </summary>
        public static readonly ConstantsList DiscountRuleTypeConst = new ConstantsList(new ConstantsList.NameValue[]
                                                                                       {
                                                                                           new ConstantsList.NameValue(
                                                                                               "Fidelidade",
                                                                                               DiscountRuleType.Period),
                                                                                           new ConstantsList.NameValue
                                                                                               ("Quantidade de produtos",
                                                                                                DiscountRuleType.
                                                                                                    Quantity),
                                                                                           new ConstantsList.NameValue
                                                                                               (
                                                                                               "Forma de Pagamento",
                                                                                               DiscountRuleType.
                                                                                                   PaymentMethod),
                                                                                           new ConstantsList.NameValue
                                                                                               ("Quantidade de membros da família",
                                                                                                DiscountRuleType.
                                                                                                    FamilyMember),
                                                                                           new ConstantsList.NameValue
                                                                                               ("Atividade",
                                                                                                DiscountRuleType.
                                                                                                    Activity),
                                                                                           new ConstantsList.NameValue
                                                                                               ("Horário especial",
                                                                                                DiscountRuleType.
                                                                                                    Category),
                                                                                           new ConstantsList.NameValue
                                                                                               ("Produto especifíco",
                                                                                                DiscountRuleType.
                                                                                                    Product),
                                                                                           new ConstantsList.NameValue
                                                                                               ("Convênio especifíco",
                                                                                                DiscountRuleType.
                                                                                                    Accord),
                                                                                           new ConstantsList.NameValue
                                                                                               ("Sexo",
                                                                                                DiscountRuleType.Gender),
                                                                                           new ConstantsList.NameValue
                                                                                               ("Parcelas",
                                                                                                DiscountRuleType.Parcels)
                                                                                           ,
                                                                                           new ConstantsList.NameValue
                                                                                               ("Ignorar condição",
                                                                                                DiscountRuleType.
                                                                                                    CancelsOther),
                                                                                           new ConstantsList.NameValue
                                                                                               (
                                                                                               "Antecipação de Pagamento",
                                                                                               DiscountRuleType.
                                                                                                   AdvancePayment),
                                                                                           new ConstantsList.NameValue
                                                                                               ("Idade do plano",
                                                                                                DiscountRuleType.
                                                                                                    SchemeAge)
                                                                                       });

        /// <summary>
        /// Four entries in value order, 0 to 3. The labels spell out how products, fees and monthly
        /// services are spread over the parcels.
        /// </summary>
        public static readonly ConstantsList ParcelRulesConst = new ConstantsList(new ConstantsList.NameValue[]
                                                                                  {
                                                                                      new ConstantsList.NameValue(
                                                                                          "Parcelas Iguais com itens diluidos em todas",
                                                                                          ParcelRules.EqualParcels),
                                                                                      new ConstantsList.NameValue(
                                                                                          "Parcelas Iguais com taxas e produtos diluidos na primeira",
                                                                                          ParcelRules.
                                                                                              EqualParcelsWithProductsFirst
                                                                                          ),
                                                                                      new ConstantsList.NameValue(
                                                                                          "Parcelas de serviços mensais iguais e produtos e taxas adicionados na primeira",
                                                                                          ParcelRules.
                                                                                              EqualParcelsMoreExtraProductsInFirstParcel
                                                                                          ),
                                                                                      new ConstantsList.NameValue(
                                                                                          "Parcelas de serviços mensais proporcionais e produtos e taxas adicionados na primeira",
                                                                                          ParcelRules.
                                                                                              ProportionalParcelsMoreExtraProductsInFirstParcel
                                                                                          )
                                                                                  });

        /// <summary>
        /// Two entries: weekly (2) and limited (11).
        /// </summary>
        public static readonly ConstantsList FrequencyTypeConst = new ConstantsList(new ConstantsList.NameValue[]
                                                                                    {
                                                                                        new ConstantsList.NameValue(
                                                                                            "Semanal",
                                                                                            FrequencyType.Weekly),
                                                                                        new ConstantsList.NameValue(
                                                                                            "Limitada",
                                                                                            FrequencyType.Limited)
                                                                                    });

        /// <summary>
        /// Seven entries in value order, 1 to 7: not applicable, containing, except, less or equal,
        /// greater or equal, different and equal.
        /// </summary>
        public static readonly ConstantsList InclusionRoleConst = new ConstantsList(new ConstantsList.NameValue[]
                                                                                    {
                                                                                        new ConstantsList.NameValue(
                                                                                            "Não se aplica",
                                                                                            InclusionRole.
                                                                                                NotApplicable),
                                                                                        new ConstantsList.NameValue(
                                                                                            "Contendo",
                                                                                            InclusionRole.Including),
                                                                                        new ConstantsList.NameValue(
                                                                                            "Exceto",
                                                                                            InclusionRole.Excluding),
                                                                                        new ConstantsList.NameValue(
                                                                                            "Menor ou igual",
                                                                                            InclusionRole.
                                                                                                LessOrEqual),
                                                                                        new ConstantsList.NameValue(
                                                                                            "Maior ou igual",
                                                                                            InclusionRole.
                                                                                                GreaterOrEqual),
                                                                                        new ConstantsList.NameValue(
                                                                                            "Diferente", InclusionRole.
                                                                                                             Diff),
                                                                                        new ConstantsList.NameValue(
                                                                                            "Igual", InclusionRole.
                                                                                                         Equal)
                                                                                    });

        /// <summary>
        /// Seven entries labelled first to seventh for codes 1 to 7.
        /// </summary>
        public static readonly ConstantsList FamilyMemberConst = new ConstantsList(new ConstantsList.NameValue[]
                                                                                   {
                                                                                       new ConstantsList.NameValue(
                                                                                           "Primeiro",
                                                                                           FamilyMember.First),
                                                                                       new ConstantsList.NameValue(
                                                                                           "Segundo",
                                                                                           FamilyMember.Second),
                                                                                       new ConstantsList.NameValue(
                                                                                           "Terceiro",
                                                                                           FamilyMember.Third),
                                                                                       new ConstantsList.NameValue(
                                                                                           "Quarto",
                                                                                           FamilyMember.Fourth),
                                                                                       new ConstantsList.NameValue(
                                                                                           "Quinto",
                                                                                           FamilyMember.Fifth),
                                                                                       new ConstantsList.NameValue(
                                                                                           "Sexto",
                                                                                           FamilyMember.Sixth),
                                                                                       new ConstantsList.NameValue(
                                                                                           "Sétimo",
                                                                                           FamilyMember.Seventh)
                                                                                   });

        /// <summary>
        /// The same codes 1 to 7 as FamilyMemberConst, labelled as counts. Picking 'three' stores
        /// 3, which FamilyMemberConst shows as third.
        /// </summary>
        public static readonly ConstantsList FamilyMemberQuantityConst = new ConstantsList(new ConstantsList.NameValue
                                                                                                [] {
                                                                                                       new ConstantsList.
                                                                                                           NameValue(
                                                                                                           "Um",
                                                                                                           FamilyMember.
                                                                                                               First),
                                                                                                       new ConstantsList.
                                                                                                           NameValue(
                                                                                                           "Dois",
                                                                                                           FamilyMember.
                                                                                                               Second),
                                                                                                       new ConstantsList.
                                                                                                           NameValue(
                                                                                                           "Três",
                                                                                                           FamilyMember.
                                                                                                               Third),
                                                                                                       new ConstantsList.
                                                                                                           NameValue(
                                                                                                           "Quatro",
                                                                                                           FamilyMember.
                                                                                                               Fourth),
                                                                                                       new ConstantsList.
                                                                                                           NameValue(
                                                                                                           "Cinco",
                                                                                                           FamilyMember.
                                                                                                               Fifth),
                                                                                                       new ConstantsList.
                                                                                                           NameValue(
                                                                                                           "Seis",
                                                                                                           FamilyMember.
                                                                                                               Sixth),
                                                                                                       new ConstantsList.
                                                                                                           NameValue(
                                                                                                           "Sete",
                                                                                                           FamilyMember.
                                                                                                               Seventh)
                                                                                                   });

        /// <summary>
        /// Four entries, for 0, 10, 11 and 12, labelled normal, locked, cancelled and removed.
        /// </summary>
        public static readonly ConstantsList RelPupilSchemeStatusConst = new ConstantsList(new ConstantsList.NameValue
                                                                                               [] {
                                                                                                      new ConstantsList.
                                                                                                          NameValue(
                                                                                                          "Normal",
                                                                                                          RelPupilSchemeStatus
                                                                                                              .Enabled),
                                                                                                      new ConstantsList.
                                                                                                          NameValue(
                                                                                                          "Trancado",
                                                                                                          RelPupilSchemeStatus
                                                                                                              .Locked),
                                                                                                      new ConstantsList.
                                                                                                          NameValue(
                                                                                                          "Cancelado",
                                                                                                          RelPupilSchemeStatus
                                                                                                              .
                                                                                                              Canceled),
                                                                                                      new ConstantsList.
                                                                                                          NameValue(
                                                                                                          "Removido",
                                                                                                          RelPupilSchemeStatus
                                                                                                              .Removed)
                                                                                                  });

        /// <summary>
        /// Six entries in value order, 1 to 6. The fidelity-change reasons 4 and 5 are shown with
        /// up and down arrows.
        /// </summary>
        public static readonly ConstantsList PaymentRasonConst = new ConstantsList(new ConstantsList.NameValue[]
                                                                                   {
                                                                                       new ConstantsList.NameValue(
                                                                                           "Matrícula",
                                                                                           PaymentRason.Enrollement),
                                                                                       new ConstantsList.NameValue(
                                                                                           "Rematricula",
                                                                                           PaymentRason.ReEnrollement),
                                                                                       new ConstantsList.NameValue(
                                                                                           "Renovação",
                                                                                           PaymentRason.Renew),
                                                                                       new ConstantsList.NameValue(
                                                                                           "↑ Fidelidade",
                                                                                           PaymentRason.Upgrade),
                                                                                       new ConstantsList.NameValue(
                                                                                           "↓ Fidelidade",
                                                                                           PaymentRason.Downgrade),
                                                                                       new ConstantsList.NameValue(
                                                                                           "Alteração",
                                                                                           PaymentRason.ChangeProduct)
                                                                                   });

        /// <summary>
        /// Four entries. Canceled (-1) comes last even though it is the lowest code, so entry order
        /// is 0, 1, 2, -1.
        /// </summary>
        public static readonly ConstantsList PayStatusConst = new ConstantsList(new ConstantsList.NameValue[]
                                                                                {
                                                                                    new ConstantsList.NameValue(
                                                                                        "Não pago", PayStatus.NotPaid),
                                                                                    new ConstantsList.NameValue(
                                                                                        "Pago", PayStatus.Paid),
                                                                                    new ConstantsList.NameValue(
                                                                                        "Pagamento pré-datado",
                                                                                        PayStatus.PaidSchedule),
                                                                                    new ConstantsList.NameValue(
                                                                                        "Cancelada", PayStatus.Canceled)
                                                                                });

        /// <summary>
        /// Three entries covering codes 0, 1 and 2 with other labels: 0 reads as pending and 1 as
        /// immediate payment. A cancelled code (-1) has no entry.
        /// </summary>
        public static readonly ConstantsList PayStatusConst2 = new ConstantsList(new ConstantsList.NameValue[]
                                                                                 {
                                                                                     new ConstantsList.NameValue(
                                                                                         "Pendente", PayStatus.NotPaid),
                                                                                     new ConstantsList.NameValue(
                                                                                         "Pagamento imediato",
                                                                                         PayStatus.Paid),
                                                                                     new ConstantsList.NameValue(
                                                                                         "Pagamento pré-datado",
                                                                                         PayStatus.PaidSchedule)
                                                                                 });

        /// <summary>
        /// Two entries: monthly (0) and daily (1).
        /// </summary>
        public static readonly ConstantsList HistoryPupilModeConst = new ConstantsList(new ConstantsList.NameValue[]
                                                                                       {
                                                                                           new ConstantsList.NameValue
                                                                                               ("Mensal",
                                                                                                HistoryPupilMode.
                                                                                                    Monthly),
                                                                                           new ConstantsList.NameValue
                                                                                               ("Diario",
                                                                                                HistoryPupilMode.
                                                                                                    Daily)
                                                                                       });

        /// <summary>
        /// Three entries in value order: before training (1), training (2) and after training (3).
        /// </summary>
        public static readonly ConstantsList TraningTypeConst = new ConstantsList(new ConstantsList.NameValue[]
                                                                                  {
                                                                                      new ConstantsList.NameValue(
                                                                                          "Pré-Treino",
                                                                                          TraningType.BeforeTraining),
                                                                                      new ConstantsList.NameValue(
                                                                                          "Treino", TraningType.Training
                                                                                          ),
                                                                                      new ConstantsList.NameValue(
                                                                                          "Pós-Treino",
                                                                                          TraningType.AfterTraining)
                                                                                  });

        /// <summary>
        /// Three entries in value order: no commission (0), the same rate for all classes (1), and
        /// a percentage set on each class (2).
        /// </summary>
        public static readonly ConstantsList EmployeeCommissionTypeConst = new ConstantsList(new ConstantsList.
                                                                                                 NameValue[] {
                                                                                                                 new ConstantsList.
                                                                                                                     NameValue
                                                                                                                     (
                                                                                                                     "Sem comissão",
                                                                                                                     EmployeeCommissionType
                                                                                                                         .
                                                                                                                         NotCommission),
                                                                                                                 new ConstantsList
                                                                                                                     .
                                                                                                                     NameValue
                                                                                                                     (
                                                                                                                     "Mesma para todas as turmas",
                                                                                                                     EmployeeCommissionType
                                                                                                                         .
                                                                                                                         SameOnAllPupilClasses
                                                                                                                     ),
                                                                                                                 new ConstantsList
                                                                                                                     .
                                                                                                                     NameValue
                                                                                                                     (
                                                                                                                     "Percentual especificado na turma",
                                                                                                                     EmployeeCommissionType
                                                                                                                         .
                                                                                                                         ByPupilClasses)
                                                                                                             });

        /// <summary>
        /// Seven entries in value order, 0 to 6: other, payment exclusion, payment cancellation,
        /// change of the pupil's discount, change of the plan's due date, promoter exclusion and
        /// promoter inclusion.
        /// </summary>
        public static readonly ConstantsList LogTypeConst = new ConstantsList(new ConstantsList.NameValue[]
                                                                              {
                                                                                  new ConstantsList.NameValue("Outros",
                                                                                                              LogNature.
                                                                                                                  Others),
                                                                                  new ConstantsList.NameValue(
                                                                                      "Exclusão de Pagamento",
                                                                                      LogNature.ExcludingPayment),
                                                                                  new ConstantsList.NameValue(
                                                                                      "Cancelamento de Pagamento",
                                                                                      LogNature.CancellingPayment),
                                                                                  new ConstantsList.NameValue(
                                                                                      "Alteração do Desconto do Aluno",
                                                                                      LogNature.
                                                                                          ChangingPupilSchemeDiscount),
                                                                                  new ConstantsList.NameValue(
                                                                                      "Alteração da Data de Vencimento do Plano do Aluno",
                                                                                      LogNature.
                                                                                          ChangingPupilSchemeDate),
                                                                                  new ConstantsList.NameValue(
                                                                                      "Exclusão de Promotor",
                                                                                      LogNature.ExcludingPromoter),
                                                                                  new ConstantsList.NameValue(
                                                                                      "Inclusão de Promotor",
                                                                                      LogNature.IncludingPromoter)
                                                                              });

        /// <summary>
        /// Eleven entries: the right hand from little finger (4) down to thumb (0), then the left
        /// hand from 9 down to 5, then Undetermined (10). The first entry therefore carries code 4,
        /// not 0.
        /// </summary>
        public static readonly ConstantsList FingerPrintConst = new ConstantsList(new ConstantsList.NameValue[]
                                                                                  {
                                                                                      new ConstantsList.NameValue(
                                                                                          "Mínimo Direito",
                                                                                          FingerPrint.
                                                                                              RightMinimumFinger),
                                                                                      new ConstantsList.NameValue(
                                                                                          "Anelar Direito",
                                                                                          FingerPrint.RightRingFinger),
                                                                                      new ConstantsList.NameValue(
                                                                                          "Médio Direito",
                                                                                          FingerPrint.RightMiddleFinger
                                                                                          ),
                                                                                      new ConstantsList.NameValue(
                                                                                          "Indicador Direito",
                                                                                          FingerPrint.RightIndexFinger),
                                                                                      new ConstantsList.NameValue(
                                                                                          "Polegar Direito",
                                                                                          FingerPrint.RightThumb),
                                                                                      new ConstantsList.NameValue(
                                                                                          "Mínimo Esquerdo",
                                                                                          FingerPrint.
                                                                                              LeftMinimumFinger),
                                                                                      new ConstantsList.NameValue(
                                                                                          "Anelar Esquerdo",
                                                                                          FingerPrint.LeftRingFinger),
                                                                                      new ConstantsList.NameValue(
                                                                                          "Médio Esquerdo",
                                                                                          FingerPrint.LeftMiddleFinger),
                                                                                      new ConstantsList.NameValue(
                                                                                          "Indicador Esquerdo",
                                                                                          FingerPrint.LeftIndexFinger),
                                                                                      new ConstantsList.NameValue(
                                                                                          "Polegar Esquerdo",
                                                                                          FingerPrint.LeftThumb),
                                                                                      new ConstantsList.NameValue(
                                                                                          "Indeterminado",
                                                                                          FingerPrint.Undetermined)
                                                                                  });

        /// <summary>
        /// Three entries in value order: waiting (0), analysis (1) and resolved (2).
        /// </summary>
        public static readonly ConstantsList NotificationsStatusTypeConst = new ConstantsList(new ConstantsList.
                                                                                                  NameValue[] {
                                                                                                                  new ConstantsList
                                                                                                                      .
                                                                                                                      NameValue
                                                                                                                      (
                                                                                                                      "Aguardando",
                                                                                                                      NotificationsStatus
                                                                                                                          .
                                                                                                                          Waiting
                                                                                                                      ),
                                                                                                                  new ConstantsList
                                                                                                                      .
                                                                                                                      NameValue
                                                                                                                      (
                                                                                                                      "Análise",
                                                                                                                      NotificationsStatus
                                                                                                                          .
                                                                                                                          Analysis
                                                                                                                      ),
                                                                                                                  new ConstantsList
                                                                                                                      .
                                                                                                                      NameValue
                                                                                                                      (
                                                                                                                      "Resolvido",
                                                                                                                      NotificationsStatus
                                                                                                                          .
                                                                                                                          Resolved
                                                                                                                      )
                                                                                                              });

        /// <summary>
        /// Two entries: disenrolled (0) and enrolled (1).
        /// </summary>
        public static readonly ConstantsList EnrollStatusConst = new ConstantsList(new ConstantsList.NameValue[]
                                                                                   {
                                                                                       new ConstantsList.NameValue(
                                                                                           "Desmatriculado",
                                                                                           EnrollStatus.Disenroll),
                                                                                       new ConstantsList.NameValue(
                                                                                           "Matriculado",
                                                                                           EnrollStatus.Enroll)
                                                                                   });

        /// <summary>
        /// Three entries in value order: other (0), waiting list (1) and pupil without enrolment
        /// (2).
        /// </summary>
        public static readonly ConstantsList NotificationsNatureTypeConst = new ConstantsList(new ConstantsList.
                                                                                                  NameValue[] {
                                                                                                                  new ConstantsList
                                                                                                                      .
                                                                                                                      NameValue
                                                                                                                      (
                                                                                                                      "Outros",
                                                                                                                      NotificationsNature
                                                                                                                          .
                                                                                                                          Others
                                                                                                                      ),
                                                                                                                  new ConstantsList
                                                                                                                      .
                                                                                                                      NameValue
                                                                                                                      (
                                                                                                                      "Lista de Espera",
                                                                                                                      NotificationsNature
                                                                                                                          .
                                                                                                                          WaitingList
                                                                                                                      ),
                                                                                                                  new ConstantsList
                                                                                                                      .
                                                                                                                      NameValue
                                                                                                                      (
                                                                                                                      "Aluno sem matrícula",
                                                                                                                      NotificationsNature
                                                                                                                          .
                                                                                                                          PupilWithoutEnrolled
                                                                                                                      )
                                                                                                              });

        /// <summary>
        /// Three entries in value order, 0 to 2: schedule rule, class schedule, and schedule rule
        /// with limited frequency.
        /// </summary>
        public static readonly ConstantsList ProductReleaseRuleTypeConst = new ConstantsList(new ConstantsList.
                                                                                                 NameValue[] {
                                                                                                                 new ConstantsList
                                                                                                                     .
                                                                                                                     NameValue
                                                                                                                     (
                                                                                                                     "Regra de Horário",
                                                                                                                     ProductReleaseRule
                                                                                                                         .
                                                                                                                         CategorySchedule
                                                                                                                     ),
                                                                                                                 new ConstantsList
                                                                                                                     .
                                                                                                                     NameValue
                                                                                                                     (
                                                                                                                     "Horário de Turma",
                                                                                                                     ProductReleaseRule
                                                                                                                         .
                                                                                                                         PupilClassSchedule
                                                                                                                     ),
                                                                                                                 new ConstantsList
                                                                                                                     .
                                                                                                                     NameValue
                                                                                                                     (
                                                                                                                     "Regra de Horário e Frequência Limitada",
                                                                                                                     ProductReleaseRule
                                                                                                                         .
                                                                                                                         CategoryScheduleAndFrequencyLimited
                                                                                                                     )
                                                                                                             });

        /// <summary>
        /// A single entry whose code is PersonConnectionType.Escort, which is 0.
        /// </summary>
        public static readonly ConstantsList PersonConnectionTypeConst = new ConstantsList(new ConstantsList.NameValue
            [] {
                   new ConstantsList.NameValue("Acompanhante", PersonConnectionType.Escort)
               });

        /// <summary>
        /// The entries are not in code order: the spouse codes (7 and 8) come first, ahead of the
        /// parent codes 1 and 2. The list ends with friend (1000) and none (10000).
        /// </summary>
        public static readonly ConstantsList PersonRelationshipConst = new ConstantsList(new ConstantsList.NameValue[]
                                                                                         {
                                                                                             new ConstantsList.NameValue
                                                                                                 ("Marido",
                                                                                                  PersonRelationship
                                                                                                      .Husband),
                                                                                             new ConstantsList.NameValue
                                                                                                 ("Esposa",
                                                                                                  PersonRelationship
                                                                                                      .Wife),
                                                                                             new ConstantsList.NameValue
                                                                                                 ("Mãe",
                                                                                                  PersonRelationship
                                                                                                      .Mother),
                                                                                             new ConstantsList.NameValue
                                                                                                 ("Pai",
                                                                                                  PersonRelationship
                                                                                                      .Father),
                                                                                             new ConstantsList.NameValue
                                                                                                 ("Mãe",
                                                                                                  PersonRelationship
                                                                                                      .Mother),
                                                                                             new ConstantsList.NameValue
                                                                                                 ("Filho",
                                                                                                  PersonRelationship.
                                                                                                      Son),
                                                                                             new ConstantsList.NameValue
                                                                                                 ("Filha",
                                                                                                  PersonRelationship.
                                                                                                      Daughter),
                                                                                             new ConstantsList.NameValue
                                                                                                 ("Irmão",
                                                                                                  PersonRelationship.
                                                                                                      Brother),
                                                                                             new ConstantsList.NameValue
                                                                                                 ("Irmã",
                                                                                                  PersonRelationship.
                                                                                                      Sister),
                                                                                             new ConstantsList.NameValue
                                                                                                 ("Tio",
                                                                                                  PersonRelationship.
                                                                                                      Uncle),
                                                                                             new ConstantsList.NameValue
                                                                                                 ("Tia",
                                                                                                  PersonRelationship.Aunt),
                                                                                             new ConstantsList.NameValue
                                                                                                 ("Sobrinho",
                                                                                                  PersonRelationship.
                                                                                                      Nephew),
                                                                                             new ConstantsList.NameValue
                                                                                                 ("Sobrinha",
                                                                                                  PersonRelationship.
                                                                                                      Niece),
                                                                                             new ConstantsList.NameValue
                                                                                                 ("Amigo",
                                                                                                  PersonRelationship.
                                                                                                      Friend),
                                                                                             new ConstantsList.NameValue
                                                                                                 ("Nenhum",
                                                                                                  PersonRelationship.
                                                                                                      None)
                                                                                         });

        /// <summary>
        /// Nine entries from -1 to 7 in value order. From 1 up, each label states the same minimum
        /// number of schedules as its code.
        /// </summary>
        public static readonly ConstantsList ProductEnrollRuleTypeConst = new ConstantsList(new ConstantsList.NameValue
                                                                                                [] {
                                                                                                       new ConstantsList.
                                                                                                           NameValue(
                                                                                                           "Não há matrícula em turma",
                                                                                                           ProductEnrollRule
                                                                                                               .
                                                                                                               NotEnroll),
                                                                                                       new ConstantsList.
                                                                                                           NameValue(
                                                                                                           "Matrícula em turma facultativa",
                                                                                                           ProductEnrollRule
                                                                                                               .
                                                                                                               MinimumNothing
                                                                                                           ),
                                                                                                       new ConstantsList.
                                                                                                           NameValue(
                                                                                                           "Matricular no mínimo em 1 horário",
                                                                                                           ProductEnrollRule
                                                                                                               .
                                                                                                               MinimumOnce
                                                                                                           ),
                                                                                                       new ConstantsList.
                                                                                                           NameValue(
                                                                                                           "Matricular no mínimo em 2 horários",
                                                                                                           ProductEnrollRule
                                                                                                               .
                                                                                                               MinimumTwice
                                                                                                           ),
                                                                                                       new ConstantsList.
                                                                                                           NameValue(
                                                                                                           "Matricular no mínimo em 3 horários",
                                                                                                           ProductEnrollRule
                                                                                                               .
                                                                                                               MinimumTreetimes
                                                                                                           ),
                                                                                                       new ConstantsList.
                                                                                                           NameValue(
                                                                                                           "Matricular no mínimo em 4 horários",
                                                                                                           ProductEnrollRule
                                                                                                               .
                                                                                                               MinimumFourtimes
                                                                                                           ),
                                                                                                       new ConstantsList.
                                                                                                           NameValue(
                                                                                                           "Matricular no mínimo em 5 horários",
                                                                                                           ProductEnrollRule
                                                                                                               .
                                                                                                               MinimumFivetimes
                                                                                                           ),
                                                                                                       new ConstantsList.
                                                                                                           NameValue(
                                                                                                           "Matricular no mínimo em 6 horários",
                                                                                                           ProductEnrollRule
                                                                                                               .
                                                                                                               MinimumSixtimes
                                                                                                           ),
                                                                                                       new ConstantsList.
                                                                                                           NameValue(
                                                                                                           "Matricular no mínimo em 7 horários",
                                                                                                           ProductEnrollRule
                                                                                                               .
                                                                                                               MinimumSeventimes
                                                                                                           )
                                                                                                   });

        /// <summary>
        /// Four entries in value order, 0 to 3, each label describing which part of a payment a
        /// fine applies to.
        /// </summary>
        public static readonly ConstantsList FineTypeConst = new ConstantsList(new ConstantsList.NameValue[]
                                                                               {
                                                                                   new ConstantsList.NameValue(
                                                                                       "Aplicar multa em todo pagamento",
                                                                                       FineType.AllPayment),
                                                                                   new ConstantsList.NameValue(
                                                                                       "Aplicar multa somente em relação ao plano",
                                                                                       FineType.OnlySchemeProducts),
                                                                                   new ConstantsList.NameValue(
                                                                                       "Aplicar multa em somente em relação aos meses vencidos do plano",
                                                                                       FineType.
                                                                                           OnlySchemeProductsOverdueMonths
                                                                                       ),
                                                                                   new ConstantsList.NameValue(
                                                                                       "Aplicar multa em relação ao plano, exceto quando fidelidade maior que mensal",
                                                                                       FineType.OnlySchemeMonthly)
                                                                               });

        /// <summary>
        /// Two entries: percentage (0), shown as '%', and fixed amount (1), shown as 'reais'.
        /// </summary>
        public static readonly ConstantsList FineModeConst = new ConstantsList(new ConstantsList.NameValue[]
                                                                               {
                                                                                   new ConstantsList.NameValue("%",
                                                                                                               FineMode.
                                                                                                                   Percent),
                                                                                   new ConstantsList.NameValue(
                                                                                       "reais", FineMode.Value)
                                                                               });

        /// <summary>
        /// Seven entries in value order, 0 to 6: product, monthly service, occasional service, fee,
        /// money credits, personal trainer credits and maintenance fee.
        /// </summary>
        public static readonly ConstantsList ProductTypeConst = new ConstantsList(new ConstantsList.NameValue[]
                                                                                  {
                                                                                      new ConstantsList.NameValue(
                                                                                          "Produto",
                                                                                          ProductType.SimpleProduct),
                                                                                      new ConstantsList.NameValue(
                                                                                          "Serviço Mensal",
                                                                                          ProductType.MonthlyService),
                                                                                      new ConstantsList.NameValue(
                                                                                          "Serviço Eventual",
                                                                                          ProductType.EventualService),
                                                                                      new ConstantsList.NameValue(
                                                                                          "Taxa", ProductType.Impost),
                                                                                      new ConstantsList.NameValue(
                                                                                          "Créditos em Dinheiro (Caderneta)",
                                                                                          ProductType.CreditMoney),
                                                                                      new ConstantsList.NameValue(
                                                                                          "Créditos para Personal Trainer",
                                                                                          ProductType.
                                                                                              CreditPersonalTrainer),
                                                                                      new ConstantsList.NameValue(
                                                                                          "Taxa de Manutenção",
                                                                                          ProductType.MaintenanceImpost)
                                                                                  });

        /// <summary>
        /// Three entries in value order, 0 to 2. The companion entry (2) has the same label as
        /// PersonConnectionTypeConst's entry, which has code 0.
        /// </summary>
        public static readonly ConstantsList VisitorTypeConst = new ConstantsList(new ConstantsList.NameValue[]
                                                                                  {
                                                                                      new ConstantsList.NameValue(
                                                                                          "Visitante",
                                                                                          VisitorType.Visitor),
                                                                                      new ConstantsList.NameValue(
                                                                                          "Personal Trainer",
                                                                                          VisitorType.PersonalTrainer),
                                                                                      new ConstantsList.NameValue(
                                                                                          "Acompanhante",
                                                                                          VisitorType.Companion)
                                                                                  });

        /// <summary>
        /// Three entries: expense (0), income (1) and cancelled (3). Outside Deal, OperationType
        /// resolves to Constants.OperationType, so these codes differ from Deal.OperationTypeConst.
        /// </summary>
        public static readonly ConstantsList OperationTypeConst = new ConstantsList(new ConstantsList.NameValue[]
                                                                                    {
                                                                                        new ConstantsList.NameValue(
                                                                                            "Despesa",
                                                                                            OperationType.Expense),
                                                                                        new ConstantsList.NameValue(
                                                                                            "Receita",
                                                                                            OperationType.Income),
                                                                                        new ConstantsList.NameValue(
                                                                                            "Cancelado",
                                                                                            OperationType.Canceled)
                                                                                    });

        /// <summary>
        /// Two entries: access granted (3) and access denied (4).
        /// </summary>
        public static readonly ConstantsList TurnstileAccessTypeConst = new ConstantsList(new ConstantsList.NameValue[]
                                                                                          {
                                                                                              new ConstantsList.
                                                                                                  NameValue(
                                                                                                  "Acesso Concedido",
                                                                                                  TurnstileAccess.
                                                                                                      AccessGranted),
                                                                                              new ConstantsList.
                                                                                                  NameValue(
                                                                                                  "Acesso Negado",
                                                                                                  TurnstileAccess.
                                                                                                      AccessDenied)
                                                                                          });

        /// <summary>
        /// Two entries: by day (0) and by location (1).
        /// </summary>
        public static readonly ConstantsList BirthdayReportGroupingCriterionsTypeConst = new ConstantsList(
            new ConstantsList.NameValue[] {
                                              new ConstantsList.NameValue("Por dia",
                                                                          BirthdayReportGroupingCriterions.
                                                                              ByDayCriterion),
                                              new ConstantsList.NameValue("Por local",
                                                                          BirthdayReportGroupingCriterions.
                                                                              ByRoomCriterion)
                                          });

        /// <summary>
        /// Two entries: by day (0) and by name (1).
        /// </summary>
        public static readonly ConstantsList BirthdayReportOrderingCriterionsTypeConst = new ConstantsList(
            new ConstantsList.NameValue[] {
                                              new ConstantsList.NameValue("Por dia",
                                                                          BirthdayReportOrderingCriterions.
                                                                              ByDayCriterion),
                                              new ConstantsList.NameValue("Por nome",
                                                                          BirthdayReportOrderingCriterions.
                                                                              ByNameCriterion)
                                          });

        /// <summary>
        /// Two entries: day only (0) and date of birth (1). The trailing comma after the last entry
        /// is allowed in a C# array initializer.
        /// </summary>
        public static readonly ConstantsList BirthdayReportBirthdateExhibitionCriterionTypeConst = new ConstantsList(
            new ConstantsList.NameValue[] {
                                              new ConstantsList.NameValue("Somente dia",
                                                                          BirthdayReportBirthdateExhibitionCriterion.
                                                                              DayOnly),
                                              new ConstantsList.NameValue("Data de Nascimento",
                                                                          BirthdayReportBirthdateExhibitionCriterion.
                                                                              Birthdate),
                                          });

        /// <summary>
        /// Three entries: turnstile (0), biometric reader (1) and printer (2). The first two codes
        /// are ints and the last is a short.
        /// </summary>
        public static readonly ConstantsList ProviderTypeConst = new ConstantsList(new ConstantsList.NameValue[]
                                                                                    {
                                                                                        new ConstantsList.NameValue(
                                                                                            "Catraca",
                                                                                            ProviderType.Turnstile),
                                                                                        new ConstantsList.NameValue(
                                                                                            "Leitor Biométrico",
                                                                                            ProviderType.
                                                                                                FingerPrintReader),
                                                                                        new ConstantsList.NameValue(
                                                                                            "Impressora",
                                                                                            ProviderType.Printer)
                                                                                    });

        /// <summary>
        /// Two entries: not accepted (0) and accepted (1).
        /// </summary>
        public static readonly ConstantsList ExpiratioNoticeConst = new ConstantsList(new ConstantsList.NameValue[]
                                                                                      {
                                                                                          new ConstantsList.NameValue(
                                                                                              "Não aceita o envio",
                                                                                              ExpiratioNotice.
                                                                                                  NotAcceptShipping),
                                                                                          new ConstantsList.NameValue(
                                                                                              "Aceita o envio",
                                                                                              ExpiratioNotice.
                                                                                                  AcceptShipping)
                                                                                      });

        /// <summary>
        /// Three entries in connection order: disconnected (0), connecting (1) and connected (2).
        /// </summary>
        public static readonly ConstantsList ProviderSituationConst = new ConstantsList(new ConstantsList.NameValue[]
                                                                                        {
                                                                                            new ConstantsList.NameValue
                                                                                                ("Desconnectado",
                                                                                                 ProviderSituation.
                                                                                                     Disconnected),
                                                                                            new ConstantsList.NameValue
                                                                                                ("Connectando",
                                                                                                 ProviderSituation.
                                                                                                     Connecting),
                                                                                            new ConstantsList.NameValue
                                                                                                ("Conectado",
                                                                                                 ProviderSituation.
                                                                                                     Connected)
                                                                                        });

        #endregion //ConstantLists
    }
}
