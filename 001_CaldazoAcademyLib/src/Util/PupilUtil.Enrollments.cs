/*
 * Static enrollment and maintenance routines for pupils, all working through the data objects' own
 * load, Insert, Update and Delete calls. Enrolling and disenrolling keep three records in step:
 * the pupil-class relation, the class Occupancy counter and an EnrolledHistory event, with
 * CommissionManager notified when a scheme item is involved. Batch routines fill in missing map
 * coordinates through a web geocoding service, re-price scheme items from the classes each pupil
 * attends, merge duplicate pupils, and attach scheme items that lack enough enrollments. Plan
 * locking moves the plan's payment date forward by the locked period and logs a SchemeStatus
 * entry.
 */
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.ScheduleActions;
using Caldazo.Academy.Lib.Singleton;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System.Data;
using Caldazo.Academy.Lib.EnumsUtil;
using System.IO;
using System.Net;
using System.Web;
using System.Threading;
using System.Data.Common;
using System.Runtime.Serialization.Json;
using static Caldazo.Academy.Lib.Util.Constants;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.Globalization;
using TalnoZa.Patterns;
using Pupil = Caldazo.Academy.Lib.DataObjects.Pupil;

namespace Caldazo.Academy.Lib.Util
{
    public partial class PupilUtil
    {
        public static void GetAllPupilPersonsLackingCoordinates()
        {
            Person person = null;
            // Any exception escaping the loop, such as a failed download, ends the whole run
            // silently and leaves the remaining pupils without coordinates.
            try
            {
                var client = new WebClient();

                foreach (Pupil pupil in Pupil.SelectAll().Where(x => x.Status != Constants.PupilStatus.Off))
                {
                    Person personPupil = new Person(pupil.PersonId);
                    // Only pupils whose latitude and longitude are both null, or both exactly
                    // zero, are geocoded; a person with one null and one non-zero value is
                    // skipped.
                    if ((personPupil.Latitude == null && personPupil.Longitude == null) || ((personPupil.Latitude == 0 && personPupil.Latitude != null) && (personPupil.Longitude == 0 && personPupil.Longitude != null)))
                    {
                        // The district description is part of the address text, so people without
                        // a positive DistrictId are not queried.
                        if (personPupil.DistrictId > 0)
                        {
                            // Connectivity is rechecked before each request, and losing it returns
                            // from the method instead of skipping just this pupil.
                            if (!SingletonPattern<AllThingsManager>.Instance.IsInternetConnected)
                                return;

                            // The base address comes from the GeocodeUrl registry value, falling
                            // back to the built-in default. The street address, district, city and
                            // state are joined with spaces and URL-encoded into the query string.
                            string url = string.Format(Convert.ToString(RegistryData.AppRegistry.Instance.UserKey.GetValue("GeocodeUrl", "http://maps.googleapis.com/maps/api/geocode/json")) + "?address={0}&sensor=false", HttpUtility.UrlPathEncode(string.Format("{0} {1} {2} {3}", personPupil.Address, new District(personPupil.DistrictId).Description, personPupil.City, personPupil.State)));
                            byte[] content = client.DownloadData(url);
                            string jSon = Encoding.UTF8.GetString(content);
                            bool queryOk = false;
                            // Splitting on double quotes turns every quoted JSON token into its
                            // own element, so an exact match finds the OVER_QUERY_LIMIT status
                            // without parsing the whole response.
                            string[] strArray = jSon.Split('"');
                            foreach (string field in strArray)
                            {
                                if (field.Equals("OVER_QUERY_LIMIT"))
                                {
                                    queryOk = true;
                                    break;
                                }
                            }

                            // This break leaves the foreach over pupils, not just this pupil, so
                            // the run stops at the first quota response.
                            if (queryOk)
                                break;
                            MemoryStream stream1 = new MemoryStream(Encoding.UTF8.GetBytes(jSon));
                            DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(ChampList));
                            // The response is parsed into ChampList, whose
                            // results[0].geometry.location path supplies lat and lng below.
                            ChampList obj = (ChampList)ser.ReadObject(stream1);

                            // If the response has no results, indexing results[0] throws, and this
                            // catch skips the pupil without touching its coordinates.
                            try
                            {
                                // The values are written and parsed with the invariant culture, so
                                // the dot decimal separator is read the same on any machine.
                                personPupil.Latitude = Convert.ToDecimal(obj.results[0].geometry.location.lat.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                                personPupil.Longitude = Convert.ToDecimal(obj.results[0].geometry.location.lng.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);

                                bool lockTaken = false;
                                try
                                {
                                    // The Person being saved is stored in person so that the
                                    // finally block releases the same object. lockTaken keeps Exit
                                    // from running when Enter did not acquire the lock.
                                    Monitor.Enter(person = personPupil, ref lockTaken);
                                    personPupil.SetCoordinates();
                                }
                                finally
                                {
                                    if (lockTaken)
                                        Monitor.Exit(person);
                                }
                            }
                            catch (Exception)
                            {
                            }
                            // The 50 ms pause follows every request that got past the quota check,
                            // spacing successive calls to the service.
                            Thread.Sleep(50);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public static void DisenrollPupil(long pupilId, long pupilClassId, long schemeItemId = -1000)
        {
            // With a positive class id the specific relation is removed. Otherwise only the
            // history for the pupil and scheme item is updated, and no relation or Occupancy
            // changes.
            if (pupilClassId > 0)
            {
                PupilClass pupilClass = new PupilClass(pupilClassId);
                // schemeItemId is passed through as given, including its default of -1000 when the
                // caller omits it.
                RelPupilClass rel = RelPupilClass.SelectByPupilAndClass(pupilId, pupilClass.Id, schemeItemId);
                // A non-positive Id means no relation was found, and then nothing is deleted,
                // counted or logged.
                if (rel.Id > 0)
                {
                    rel.Delete();
                    // The scheme item is read from the deleted relation, so commission is only
                    // updated when that relation was tied to a positive scheme item.
                    if (rel.SchemeItemId > 0)
                        CommissionManager.UpdatePupilClass(pupilClass.Id, rel.SchemeItemId, pupilId, DateTime.Now);

                    // Occupancy is lowered by one for each removed relation, mirroring the
                    // increment in EnrollPupil.
                    pupilClass.Occupancy -= 1;
                    pupilClass.Update();
                    EnrolledHistory history = new EnrolledHistory();
                    history.PupilClassId = pupilClass.Id;
                    history.PupilId = pupilId;
                    history.Status = Constants.EnrollStatus.Disenroll;
                    history.EventDate = DateTime.Now;
                    // The employee here is taken directly from LastAuthenticatedPerson.EmployeeId,
                    // while EnrollPupil resolves it from the authenticated PersonId.
                    history.EmployeeId = SingletonPattern<LastAuthenticatedPerson>.Instance.EmployeeId;
                    history.ActivityId = pupilClass.ActivityId;
                    history.TeacherEmployeeId = pupilClass.TeacherId;
                    history.SchemeItemId = rel.SchemeItemId;
                    history.Insert();
                }
            }
            else
            {
                // Histories are sorted newest first, so histories[0] is the latest event for this
                // pupil and scheme item.
                var histories = EnrolledHistory.SelectByPupilAndSchemeItem(pupilId, schemeItemId).OrderByDescending(x => x.EventDate).ToList();
                // A disenrollment is logged only when the latest event is an Enroll; an empty
                // history or one already ending in Disenroll leaves everything unchanged.
                if (histories.Count > 0 && histories[0].Status == Constants.EnrollStatus.Enroll)
                {
                    try
                    {
                        // The latest history object is reused with only Status and EventDate
                        // changed, so the Insert keeps its class, activity, teacher and employee
                        // values.
                        histories[0].Status = Constants.EnrollStatus.Disenroll;
                        histories[0].EventDate = DateTime.Now;
                        histories[0].Insert();
                    }
                    catch (Exception ex)
                    {
                        SingletonPattern<IntelliTreatment>.Instance.Treat(ex);
                    }
                }
            }
        }

        public static void ActivateSituation(long pupilId, IDbTransaction transaction = null)
        {
        }

        public static void DisenrollPupil(long lngRelPupilClassId)
        {
            // The relation is loaded first so its pupil, class and scheme item can be handed to
            // the other overload.
            RelPupilClass rel = new RelPupilClass(lngRelPupilClassId);
            if (rel.Id > 0)
            {
                // The class is reloaded and its Id passed on, so the relation is only deleted when
                // that class loads with a positive Id.
                DisenrollPupil(rel.PupilId, new PupilClass(rel.PupilClassId).Id, rel.SchemeItemId);
                // The waiting-list notification for the class is issued whenever the relation was
                // found, after the disenrollment call returns.
                ControlsLib.DesignPattern.SingletonPattern<NotificationsManager>.Instance.InsertWaitingList(rel.PupilClassId);
            }
        }

        /// <summary>
        /// Matricula o aluno na turma
        /// </summary>
        /// <param name="lngPupilId"></param>
        /// <param name="lngPupilClassId"></param>
        public static long EnrollPupil(long lngPupilId, long lngPupilClassId, long lngSchemeItemId)
        {
            // Each call inserts a new relation and raises Occupancy by one. The history event and
            // the commission update follow, and the new relation's Id is returned.
            PupilClass pupilClass = new PupilClass(lngPupilClassId);
            RelPupilClass rel = new RelPupilClass();
            rel.PupilClassId = lngPupilClassId;
            rel.PupilId = lngPupilId;
            rel.SchemeItemId = lngSchemeItemId;
            rel.Insert();
            pupilClass.Occupancy += 1;
            pupilClass.Update();
            EnrolledHistory history = new EnrolledHistory();
            history.PupilClassId = lngPupilClassId;
            history.PupilId = lngPupilId;
            history.Status = Constants.EnrollStatus.Enroll;
            history.EventDate = DateTime.Now;
            history.EmployeeId = Employee.GetByPersonId(SingletonPattern<LastAuthenticatedPerson>.Instance.PersonId).Id;
            history.ActivityId = pupilClass.ActivityId;
            history.TeacherEmployeeId = pupilClass.TeacherId;
            history.SchemeItemId = lngSchemeItemId;
            history.Insert();

            // Commission is updated only for a positive scheme item, the same test DisenrollPupil
            // applies.
            if (lngSchemeItemId > 0)
                CommissionManager.UpdatePupilClass(pupilClass.Id, lngSchemeItemId, lngPupilId, DateTime.Now);

            return rel.Id;
        }

        public static bool ScheduleLockRelPupilScheme(long lngRelPupilSchemeId, DateTime lockDate, DateTime releaseDate, string strMotive, long employeeId = 0)
        {
            try
            {
                RelPupilScheme pupilScheme = new RelPupilScheme(lngRelPupilSchemeId);

                // The stored lock dates and status are replaced only when the new lock starts
                // earlier than the stored one, or when the plan is not already ScheduledLocked.
                if (pupilScheme.LockDate > lockDate || pupilScheme.Status != Constants.PupilStatus.ScheduledLocked)
                {
                    pupilScheme.LockDate = lockDate;
                    pupilScheme.ReleaseDate = releaseDate;
                    // Locked is true only while today lies in the half-open range from lockDate up
                    // to but not including releaseDate. A lock scheduled for the future therefore
                    // sets the status to Normal.
                    pupilScheme.Locked = lockDate <= DateTime.Today && releaseDate > DateTime.Today;
                    pupilScheme.Status = pupilScheme.Locked ? Constants.PupilStatus.ScheduledLocked : Constants.PupilStatus.Normal;
                }

                // The locked span is split into whole months plus leftover days. For example, 10
                // Jan to 25 Mar steps through 10 Feb and 10 Mar, then stops because 10 Apr is past
                // the release, giving 2 months and 15 days.
                int intMonthPeriod = 0;
                int intDayPeriod = 0;
                DateTime dt = lockDate;
                while (dt.AddMonths(1) <= releaseDate)
                {
                    dt = dt.AddMonths(1);
                    intMonthPeriod++;
                }
                if (dt < releaseDate)
                {
                    TimeSpan diff = releaseDate - dt;
                    intDayPeriod = Convert.ToInt32(diff.TotalDays);
                }

                // The payment date is pushed forward by the whole locked span even when the lock
                // dates were not replaced above. A release on or before the lock date gives zero
                // months and days, and Pay stays the same.
                pupilScheme.Pay = pupilScheme.Pay.AddMonths(intMonthPeriod).AddDays(intDayPeriod);

                string strPeriod = string.Empty;
                // The text is built only when the lock spans at least one day. With the example
                // above it becomes "2 meses e 15 dias", and " e " is added only when days follow
                // the months.
                if ((intDayPeriod + intMonthPeriod) != 0)
                {
                    string strAux = "";
                    if (intMonthPeriod == 1)
                        strAux += string.Format("{0} mês{1}", "1", intDayPeriod > 0 ? " e " : "");
                    else if (intMonthPeriod > 1)
                        strAux += string.Format("{0} meses{1}", intMonthPeriod.ToString(), intDayPeriod > 0 ? " e " : "");
                    if (intDayPeriod == 1)
                        strAux += "1 dia";
                    else if (intDayPeriod > 1)
                        strAux += string.Format("{0} dias", intDayPeriod.ToString());

                    strPeriod = string.Format("{0} {1}. ", "Postergando", "vencimento em " + strAux);
                }

                pupilScheme.Update();

                SchemeStatus status = new SchemeStatus();
                // The postponement text comes first, followed by the dates in dd/MM/yyyy format
                // and the motive.
                status.Description = string.Format("{2}Trancamento de plano do dia {0} ao dia {1}.Motivo :{3}", lockDate.ToString("dd/MM/yyyy"), releaseDate.ToString("dd/MM/yyyy"), strPeriod, strMotive);
                status.StatusDate = DateTime.Now;
                status.SchemeId = pupilScheme.SchemeId;
                // The status entry is always recorded as ScheduledLocked, even when the plan
                // itself was set to Normal because the lock has not started yet.
                status.PupilStatus = Constants.PupilStatus.ScheduledLocked;
                status.EmployeeId = employeeId;
                status.Insert();

                CommissionManager.RelSchemePupilLock(pupilScheme.Id, lockDate, releaseDate, employeeId);
            }
            catch (Exception)
            {
                // Any failure in the steps above shows this message box and returns false, so the
                // method needs a UI thread.
                MessageBox.Show("Ocorreu um erro no trancamento do aluno. Faça novamente o procedimento e informe da ocorrencia do erro a Caldazo.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        public static void PupilsSchemeItemAjustmentByEnrolls(IMessageObserver messageObserver = null)
        {
            var pupils = Pupil.SelectAll();
            foreach (var pupil in pupils)
            {
                // Cancellation is checked once per pupil, so the pupil being processed is always
                // finished before the method stops.
                if (messageObserver != null && !messageObserver.IsRunning)
                    return;

                // The query counts the pupil's class relations per activity, ignoring relations
                // whose scheme item id is 0.
                var data = DataObjectRow.Select(@"SELECT COUNT(rpc.id) as total,pc.activity_id 
                                                                            FROM REL_PUPIL_CLASS RPC INNER JOIN PUPIL_CLASS PC ON (PC.ID=RPC.PUPIL_CLASS_ID)
                                                                            WHERE RPC.PUPIL_ID=? and rpc.scheme_item_id<> ?
                                                                            group by pc.activity_id
                                                                          ", pupil.Id, 0);
                if (messageObserver != null)
                {
                    var person = new Person(pupil.PersonId);
                    messageObserver.SendMessage(string.Format("Atualizando o aluno {0} {1}", person.Code, person.Name));
                }
                foreach (DataObjectRow row in data)
                {
                    long activityId = DataConvert.ToInt64(row["activity_id"]);
                    // These are the pupil's classes in this activity. They are used for the
                    // schedule check and later relinked to the chosen scheme item.
                    var relPupilClass = PupilClass.SelectByPupil(pupil.Id, -1).Where(x => x.ActivityId == activityId).ToList();

                    var products = Product.SelectByActivityId(activityId);
                    // 100000 is the starting price to beat, so the first pass only selects
                    // products priced below it.
                    decimal valueProduct = 100000;
                    long productId = 0;
                    // The first pass picks the cheapest product that allows at least as many
                    // classes as the pupil attends and whose category schedule fits all of those
                    // classes. For a count of 3 with products (frequency 2, 50), (3, 80) and (5,
                    // 70), it picks the 70 one.
                    foreach (var product in products.Where(x => x.Frequency >= Convert.ToInt32(row["total"])))
                    {
                        if (CheckScheduleRules(product.CategoryId, relPupilClass))
                        {
                            if (product.ProductValue < valueProduct)
                            {
                                valueProduct = product.ProductValue;
                                productId = product.Id;
                            }
                        }
                    }

                    // When no product passes, the most expensive product of the activity is taken;
                    // with equal prices the later one wins because of >=. With no products at all,
                    // productId stays 0.
                    if (productId == 0 && products.Count > 0)
                    {
                        valueProduct = 0;
                        foreach (var product in products)
                        {
                            if (product.ProductValue >= valueProduct)
                            {
                                valueProduct = product.ProductValue;
                                productId = product.Id;
                            }
                        }
                    }

                    //1 - Pega ou Cria um RelPupilScheme
                    RelPupilScheme relPupilScheme = RelPupilScheme.GetByPupil(pupil.Id, true).FirstOrDefault();
                    // A pupil with no plan gets a new one-month default plan, with payment and
                    // start dates set two months in the past.
                    if (relPupilScheme == null)
                    {
                        var scheme = new Scheme(null);
                        scheme.Description = "Plano";
                        scheme.MonthPeriod = 1;
                        scheme.ExtraDiscount = 0;
                        scheme.SystemDiscount = 0;
                        scheme.FamilyMember = 1;
                        scheme.AccordId = 0;
                        scheme.Insert();

                        relPupilScheme = new RelPupilScheme(null);
                        relPupilScheme.PupilId = pupil.Id;
                        relPupilScheme.ExpirationNotice = 0;
                        relPupilScheme.SchemeId = scheme.Id;
                        relPupilScheme.Pay = DateTime.Now.AddMonths(-2);
                        relPupilScheme.InitialDate = DateTime.Now.AddMonths(-2);
                        relPupilScheme.Status = PupilStatus.Normal;
                        relPupilScheme.Insert();
                    }

                    if (relPupilScheme != null)
                    {
                        //2 - Pega ou Cria um SchemeItem de acordo com as Aulas que o aluno frequenta
                        SchemeItem schemeItem = SchemeItem.GetFromSchemeAndActivity(relPupilScheme.SchemeId, activityId);
                        // A missing scheme item for this activity is inserted first, so it has an
                        // Id before the product and cost are written and the relations point to
                        // it.
                        if (schemeItem.Id <= 0)
                        {
                            schemeItem.SchemeId = relPupilScheme.SchemeId;
                            schemeItem.Insert();
                        }

                        //Atualiza os dados
                        var product = new Product(productId, null);
                        schemeItem.ProductId = product.Id;
                        schemeItem.Cost = product.ProductValue;
                        schemeItem.Update();

                        //3 - Atualiza os RelPupilClass para associar todos os SchemeItem
                        foreach (var pupilClass in relPupilClass)
                        {
                            // Every class of this activity is relinked to the scheme item,
                            // including relations the counting query left out.
                            var rel = RelPupilClass.SelectByPupilAndClass(pupil.Id, pupilClass.Id);
                            rel.SchemeItemId = schemeItem.Id;
                            rel.Update();
                        }
                    }
                }


                //Remove aulas que não mais existirão
                foreach (RelPupilScheme relPupilScheme in RelPupilScheme.GetByPupil(pupil.Id, true))
                {
                    var personPupil = Person.GetFromPupilId(relPupilScheme.PupilId);
                    // Items without a product are always deleted. Items whose product uses the
                    // PupilClassSchedule rule are deleted only when no class relation references
                    // them any more.
                    foreach (SchemeItem schemeItem in SchemeItem.SelectByScheme(relPupilScheme.SchemeId))
                    {
                        if (schemeItem.ProductId > 0)
                        {
                            var product = new Product(schemeItem.ProductId);
                            if (product.ProductReleaseRule == Constants.ProductReleaseRule.PupilClassSchedule)
                            {
                                var total = DataConvert.ToInt64(DataObjectRow.ExecuteScalar(@"SELECT coalesce( COUNT(rpc.id),0) 
                                                                            FROM REL_PUPIL_CLASS RPC where rpc.scheme_item_id = ?
                                                                          ", schemeItem.Id));
                                if (total == 0)
                                    schemeItem.Delete();
                            }
                        }
                        else
                        {
                            schemeItem.Delete();
                        }
                    }
                    // The plan data is recalculated after the cleanup, using the pupil's gender.
                    SchemeUtil.UpdateSchemeData(relPupilScheme.SchemeId, personPupil.Gender, false);
                }
            }
        }

        private static bool CheckScheduleRules(long categoriId, List<PupilClass> relPupilClass)
        {
            // A product without a category has no schedule restriction and always passes.
            if (categoriId <= 0)
                return true;

            var catSchedules = CategorySchedule.SelectByCategory(categoriId);

            //todas as horas permissivas da turma do aluno devem estar contidas na lista de CategorySchedule
            foreach (var item in relPupilClass)
            {
                bool isOk = false;
                foreach (CategorySchedule catSchedule in catSchedules)
                {
                    if (catSchedule.DayOfWeek == item.DayOfWeek)
                    {
                        if (item.InitialTimetable.TimeOfDay >= catSchedule.InitialTimetable &&
                            item.InitialTimetable.TimeOfDay <= catSchedule.FinalTimetable)
                        {
                            isOk = true;
                            break;
                        }
                    }
                }
                if (!isOk)
                    return false;
            }
            return true;
        }

        public static void JoinDuplications()
        {
            // Each duplicate row gives a name and birth date, and every pupil matching both is
            // merged into one main pupil.
            foreach (DataRow row in Pupil.SelectDuplicates().Tables[0].Rows)
            {
                try
                {
                    long mainPupilId = 0;
                    List<Pupil> pupils = Pupil.SelectByName(row["name"].ToString(), DataConvert.ToDateTime(row["birth_date"]));

                    // The main pupil is the first match whose Status is at or below WaitingList in
                    // the enum order. If there is none, the pupil with the lowest PersonId is
                    // used.
                    if (pupils.Where(x => x.Status <= Constants.PupilStatus.WaitingList).Count() > 0)
                        mainPupilId = pupils.Where(x => x.Status <= Constants.PupilStatus.WaitingList).ElementAt(0).Id;
                    else
                        mainPupilId = pupils.OrderBy(x => x.PersonId).ElementAt(0).Id;


                    Person mainPersonPupil = Person.GetFromPupilId(mainPupilId);
                    foreach (var pupil in pupils.Where(x => x.Id != mainPupilId))
                    {
                        // When _isRunning is false the merge of this group stops, but the outer
                        // loop still moves on to the next duplicate row.
                        if (!_isRunning)
                            break;

                        // UnionOld runs before the pupil is deleted, and its Person is fetched
                        // first because the lookup goes through the pupil id.
                        Pupil.UnionOld(mainPupilId, pupil.Id);

                        Person personPupil = Person.GetFromPupilId(pupil.Id);
                        pupil.Delete();

                        try
                        {
                            // The Person is deleted only when it is not the main pupil's own
                            // Person, and a failure here does not stop the merge of the other
                            // duplicates.
                            if (mainPersonPupil.Id != personPupil.Id)
                                personPupil.Delete();
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        public static void Union(long mainPupilId, long pupilId)
        {
            // Both Person records are looked up before UnionOld and the delete, because each
            // lookup goes through a pupil id that will stop existing.
            Person mainPersonPupil = Person.GetFromPupilId(mainPupilId);

            Pupil.UnionOld(mainPupilId, pupilId);

            Person personPupil = Person.GetFromPupilId(pupilId);
            new Pupil(pupilId).Delete();

            try
            {
                if (mainPersonPupil.Id != personPupil.Id)
                    personPupil.Delete();
            }
            catch (Exception)
            {

            }
        }

        public static bool IsPupilSituationOk(long pupilId, ref EnumAccessError message, ref long productId)
        {
            long schemeId = 0;
            // The check runs at the current time, the plan id found by CanPupilAccess is dropped,
            // and only the error and product id reach the caller.
            return CanPupilAccess(pupilId, DateTime.Now, ref message, ref productId, ref schemeId, null, true);
        }

        public static void FindPupilsWithoutEnroll()
        {
            // Each scheme item reported as not enrolled is filled up to its product's Frequency,
            // first by relinking existing active enrollments and then by new enrollments.
            foreach (SchemeItem schemeItem in SchemeItem.SelectNotEnrolled())
            {
                //obtem todos os alunos do plano
                RelPupilScheme relPupilScheme = RelPupilScheme.GetByScheme(schemeItem.SchemeId, null);

                //Todas as matriculas que podem ser aproveitadas
                List<RelPupilClass> suggestions = new List<RelPupilClass>();
                // Reusable enrollments are the pupil's active relations with scheme item 0 or -10,
                // plus those whose scheme item no longer exists.
                suggestions.AddRange(RelPupilClass.SelectByPupilAndSchemeItem(relPupilScheme.PupilId, 0, (int)PupilClassStatus.Active));
                suggestions.AddRange(RelPupilClass.SelectByPupilAndSchemeItem(relPupilScheme.PupilId, -10, (int)PupilClassStatus.Active));
                suggestions.AddRange(RelPupilClass.SelectByPupilWhereSchemeItemNotExists(relPupilScheme.PupilId));

                //Total de RelPupilClass com este schemeItem
                int occurrences = RelPupilClass.SelectByPupilAndScheme(relPupilScheme.PupilId, schemeItem.Id, null).Count;

                Product product = new Product(schemeItem.ProductId);

                // Only relations in the product's activity are kept, sorted by ascending
                // SchemeItemId so that -10 comes before 0.
                var relPupilClassList = suggestions.Where(x => new PupilClass(x.PupilClassId).ActivityId == product.ActivityId).OrderBy(x => x.SchemeItemId).ToList();

                // Relinking starts from the number of relations already on the item. With
                // Frequency 3, one existing relation and two reusable ones, both are relinked and
                // no new enrollment follows.
                for (; occurrences < product.Frequency && relPupilClassList.Count > 0; occurrences++)
                {
                    relPupilClassList.First().SchemeItemId = schemeItem.Id;
                    relPupilClassList.First().Update();

                    suggestions.Remove(relPupilClassList.First());
                    relPupilClassList.Remove(relPupilClassList.First());
                }

                //Lista de sugestões
                List<long> suggestionsId = Pupil.GetPupilClassesSuggestions(relPupilScheme.PupilId, product.ActivityId);

                // Any remaining shortfall is covered by enrolling in suggested classes through
                // EnrollPupil, which also raises Occupancy and writes history.
                for (; occurrences < product.Frequency && suggestionsId.Count > 0; occurrences++)
                {
                    PupilUtil.EnrollPupil(relPupilScheme.PupilId, suggestionsId.First(), schemeItem.Id);
                    suggestionsId.Remove(suggestionsId.First());
                }
            }

            // The query runs again after filling, so notifications go out only for items that are
            // still not enrolled.
            foreach (SchemeItem schemeItem in SchemeItem.SelectNotEnrolled())
            {
                ControlsLib.DesignPattern.SingletonPattern<NotificationsManager>.Instance.InsertPupilNotEnrolled(schemeItem);
            }
        }


    }

}
