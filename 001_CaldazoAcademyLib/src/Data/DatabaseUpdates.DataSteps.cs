/*
 * Builds and runs a numbered list of database update steps for an academy database, and holds the
 * data-migration routines that some of those steps call. The Add methods fill one shared
 * dictionary, keyed by update number, with SQL text, scripts read from embedded resources, or
 * delegates. UpdateDatabase then walks that dictionary, hands each entry to
 * DatabaseUpdater.Instance and raises OnUpdateChange with a percentage. Separate public methods
 * rebuild the TC_ triggers, which record each insert, update and delete on tables with an ID
 * column into TABLE_CHANGE inside a single transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using Caldazo.Academy.Lib.DataObjects;
using ContactInteraction = Caldazo.Academy.Lib.Entities.ContactInteraction;
using Caldazo.Academy.Lib.Entities.EntityQueries.Extensions;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Bridevan.Biblioteca.DatabaseLib.Updater;
using System.Diagnostics;
using System.IO;
using System.Data.Entity;


namespace Caldazo.Academy.Lib.Data
{
    
    public partial class DatabaseUpdates
    {
        /// <summary>
        /// Keyed by update number; every Add method uses Dictionary.Add, so registering the same
        /// number twice throws an ArgumentException.
        /// </summary>
        private readonly Dictionary<int, UpdateCommand> _dctUpdateQueries = new Dictionary<int, UpdateCommand>();

        public void InsertSchemeFidelity()
        {
            // Each value of the old fidelity-type constants becomes one SchemeFidelity row, with
            // the value used as both its month count and the key into the registry's parcel map.
            foreach (object strIndex in Constants.SchemeFidelityTypeConstOld.Values)
            {
                var schemeFidelity = new SchemeFidelity
                    {
                        Description = Constants.SchemeFidelityTypeConstOld.GetNameByValue(strIndex)
                    };
                schemeFidelity["Months"] = DataConvert.ToInt16(strIndex, 0);
                // The row is inserted with only Description and Months, then Parcels is set and
                // written by the Update at the end of each pass.
                schemeFidelity.Insert();
                if (AppRegistry.Instance.PaymentFidelityParcelsX.Any(x=>x.Key.Equals(DataConvert.ToInt32(strIndex,0))))
                {
                    schemeFidelity.Parcels =
                        (short) AppRegistry.Instance.PaymentFidelityParcelsX[DataConvert.ToInt32(strIndex, 0)];
                }
                else
                {
                    // No registry entry for this month count means one parcel per month, so a
                    // 12-month scheme without an entry gets 12 parcels.
                    schemeFidelity.Parcels = (short) schemeFidelity["Months"];
                }
                schemeFidelity.Update();
            }
        }

        private void UpdateContacts()
        {
            // All new interactions and status changes are collected on this one context and
            // written by a single SaveChanges, after which the context is released with Free.
            var intelliContext = AllThingsManager.Instance.GetIntelliContext();
            var context = intelliContext.Context;
            var personContacts = context.PersonContacts.ToListWithRetry();
            personContacts.ForEach(personContact =>
            {
                var p = new ContactInteraction();
                var contact = p;
                contact.Content = personContact.Content;
                // A missing contact date becomes DateTime.MinValue on the interaction.
                contact.ContactDate = personContact.ContactDate ?? DateTime.MinValue;
                contact.ContactType = personContact.ContactType;
                contact.PersonContactId = personContact.Id;
                // With a null ContactDate this lifted comparison is false, so only contacts dated
                // on or before fifteen days before today get status 1 and are marked modified.
                if (personContact.ContactDate <= DateTime.Now.Date.AddDays(-15))
                {
                    personContact.ContactStatus = 1;
                    context.PersonContacts.Attach(personContact);
                    context.Entry(personContact).State = System.Data.Entity.EntityState.Modified;
                }
                context.ContactInteractions.Attach(contact);
                // Marking the entry Added makes SaveChanges insert one ContactInteraction per
                // PersonContact, linked back through PersonContactId.
                context.Entry(contact).State = System.Data.Entity.EntityState.Added;
            });
            context.SaveChanges();
            intelliContext.Free();
        }

        void EncryptAllPasswords()
        {
            foreach(UserPassport up in UserPassport.SelectAll())
            {
                // The stored value is sent back through the Password setter, so whatever that
                // setter does is applied before Update saves each user.
                up.Password = up.Password;
                up.Update();
            }
        }

        void FixFiches()
        {
            long? lngId = -1;

            // Fiches are visited newest Id first, and lngId keeps the PupilId of the previous
            // fiche processed, starting at -1 so the first fiche never matches.
            foreach (Fiche fiche in Fiche.SelectAll().OrderByDescending(item => item.Id))
            {
                // Fiches with no Duration text or with status 100 are left untouched and do not
                // change lngId.
                if (!string.IsNullOrEmpty(fiche.Duration) && fiche.Status != 100)
                {
                    int intDays = 0;
                    //status e validade
                    //status 10 = ativo
                    if (fiche.Duration.ToLower().IndexOf("informado", StringComparison.Ordinal) == -1)
                    {
                        try
                        {
                            // sg tem que setar os dias se nao da pau no mov, ja que estou convertendo
                            // ele espera que pelo menos uma das propriedades esteja feita.
                            intDays = 7 * DataConvert.ToInt32(fiche.Duration.Split(' ')[0],0);
                        }
                        catch (Exception)
                        {

                        }
                    }
                    // A duration containing "informado" or one that parses to zero weeks gives an
                    // expiration of DateTime.MaxValue, so that fiche cannot expire by date.
                    if (intDays == 0)
                    {
                        fiche.ExpirationDate = DateTime.MaxValue;
                    }
                    fiche.Days = intDays;

                    // SessionMax of zero means no session limit, so only the date can expire such
                    // a fiche.
                    if (fiche.ExpirationDate < DateTime.Now || (fiche.SessionCount > fiche.SessionMax && fiche.SessionMax > 0))
                    {
                        fiche.Status = (short)EnumsUtil.EnumFicheStatus.Expired;
                    }
                    else
                    {
                        fiche.Status = (short)EnumsUtil.EnumFicheStatus.Current;
                    }
                    // When two fiches processed one after the other belong to the same pupil, the
                    // lower-Id one is expired, leaving at most the newer one current.
                    if (lngId == fiche.PupilId)
                    {
                        fiche.Status = (short)EnumsUtil.EnumFicheStatus.Expired;
                    }
                    else
                    {
                        ToString();
                    }
                    fiche.Update();
                    lngId = fiche.PupilId;
                }
            }
        }

        /// <summary>
        /// Atualiza perfis segundo a nomenclatura nova
        /// </summary>
        private void UpgradeProfiles()
        {
            // Each of these four descriptions must already exist, since indexing [0] on an empty
            // result throws and stops the whole step.
            var profileSecretaryIntellibody = AccessProfile.SelectByDescription("Secretário (Intellibody)")[0];
            var profileSubGerenteIntellibody = AccessProfile.SelectByDescription("Sub-Gerente (Intellibody)")[0];
            var profileProfessorIntellibody = AccessProfile.SelectByDescription("Professor Musculação (Intellibody)")[0];
            var profileManagerIntellibody = AccessProfile.SelectByDescription("Gerente Musculação (Intellibody)")[0];

            // Accented and unaccented spellings are both passed so employees linked to either old
            // profile are moved to the same new profile.
            InserProfile("Secretaria", profileSecretaryIntellibody);
            InserProfile("Secretária", profileSecretaryIntellibody);
            InserProfile("Sub-Gerente", profileSubGerenteIntellibody);
            InserProfile("Professor Musculação", profileProfessorIntellibody);
            InserProfile("Professor Musculacao", profileProfessorIntellibody);
            InserProfile("Gerente Musculação", profileManagerIntellibody);
            InserProfile("Gerente Musculacao", profileManagerIntellibody);
        }

        /// <summary>
        /// Inseri o perfil na lista
        /// </summary>
        /// <param name="strOldProfile">Nome da porifle antiga</param>
        /// <param name="intellibodyProfile">Perfil intellibody</param>
        private void InserProfile(string strOldProfile, AccessProfile intellibodyProfile)
        {
            // Only the first profile found with the old description is used; a description with no
            // match does nothing.
            var profiles = AccessProfile.SelectByDescription(strOldProfile);

            if (profiles.Any())
            {
                foreach (var relEmployeeProfile in RelEmployeeAccessProfile.SelectByAccessProfile(profiles[0].Id))
                {
                    var otherProfiles = RelEmployeeAccessProfile.SelectByEmployee(relEmployeeProfile.EmployeeId);

                    // An employee who already holds the new profile is skipped, so running this
                    // again adds no duplicate links.
                    if (otherProfiles.All(item => item.AccessProfileId != intellibodyProfile.Id))
                    {
                        relEmployeeProfile.AccessProfileId = intellibodyProfile.Id;
                        // The relation object read for the old profile gets the new profile id
                        // before Insert is called on it.
                        relEmployeeProfile.Insert();
                    }
                }
            }
        }

        /// <summary>
        /// Faz a união de pessoas duplicadas
        /// </summary>
        private void FixPeople()
        {
            // All people with a null name are merged into the first one returned; with zero or one
            // such row nothing happens.
            var peopleCodes = DataObjectRow.Select("select id from person where name is null");

            if (peopleCodes.Count > 1)
            {
                for (var i = 1; i < peopleCodes.Count; i++)
                {
                    // Each later id is passed together with the first id, so n nameless people
                    // produce n-1 calls to PersonUtil.Union.
                    PersonUtil.Union(DataConvert.ToInt64(peopleCodes[0]["Id"], 0), DataConvert.ToInt64(peopleCodes[i]["Id"], 0));
                    Thread.Sleep(5); // faz a interface dar uma respirada
                }
            }
        }
        /// <summary>
        /// Limpa tabela de pessoas em desuso
        /// </summary>
        private void ClearPeople()
        {
            // Only writes a trace line; no rows are touched.
            Trace.WriteLine(string.Format("Clear Peoples sendo ignorado"));
        }

        private void InsertDefaultTimelineAcademySync()
        {
            // One sync timeline row is inserted for the academy record returned by SelectOnly,
            // with no check for an existing row.
            var academyInfo = AcademyInfo.SelectOnly();
            var timelineAcademySync = new TimelineAcademySync
            {
                AcademyInfoId = academyInfo.Id
            };

            timelineAcademySync.Insert();
            
        }

        private void CreateOthersProduct()
        {
            // The product is created only when no "Outros" product exists, so this step can run
            // more than once.
            var lst = Product.SelectByDescription("Outros");
            if (lst.Count == 0)
            {
                var product = new Product
                {
                    Description = "Outros",
                    ProductValue = 0,
                    ProductType = Constants.ProductType.SimpleProduct
                };
                product.Insert();
            }
        }

        private void TransferCodesForPerson()
        {
            // People without a positive code first take a pupil code; when no pupil row matches,
            // the subquery yields NULL and the person stays in the empty set.
            DataObjectRow.ExecuteNonQuery("UPDATE PERSON P SET CODE = (SELECT first 1 PUP.CODE FROM PUPIL PUP WHERE PUP.PERSON_ID=P.ID ) WHERE   P.CODE IS NULL  OR P.CODE <=0");
            // The same fill is repeated from EMPLOYEE for people the pupil pass left without a
            // code.
            DataObjectRow.ExecuteNonQuery("UPDATE PERSON P SET CODE = (SELECT first 1 PUP.CODE FROM EMPLOYEE PUP WHERE PUP.PERSON_ID=P.ID ) WHERE   P.CODE IS NULL  OR P.CODE <=0");
            // Whoever still has no code after both passes is given a free code one row at a time.
            var people = DataObjectRow.Select("SELECT * FROM PERSON P WHERE  P.CODE IS NULL  OR P.CODE <=0");

            foreach (var drowRow in people)
            {
                var person = new Person(Convert.ToInt64(drowRow["ID"]));
                var employee = Employee.GetByPersonId(person.Id);
                // Employees get a code searched from 20000 and everyone else from 1, going by
                // whether GetByPersonId returns a positive Id.
                person.Code = Person.GetFreeCode(employee.Id > 0 ? 20000 : 1);
                person.Update();
            }
        }
        #region Add Methods

        private void AddSqlFromRes(int updateNumber, Assembly objAssembly, string resName)
        {
            // A resource name that is not embedded makes this return null, which leads to the
            // InvalidOperationException below.
            var stream = objAssembly.GetManifestResourceStream(resName);
            if (stream != null)
                using (var reader = new StreamReader(stream))
                {
                    // The whole resource is registered as one command under a single update
                    // number.
                    var command = reader.ReadToEnd();
                    _dctUpdateQueries.Add(updateNumber, new UpdateCommand(updateNumber, command));
                }
            else
                throw new InvalidOperationException(string.Format("O arquivo '{0}' não foi encontrado no Resource.", resName));
        }

        private void AddSqlFromRes(int starNumber, int lastNumber, Assembly objAssembly, string resName)
        {
            var stream = objAssembly.GetManifestResourceStream(resName);
            if (stream != null)
                using (var reader = new StreamReader(stream))
                {
                    var command = reader.ReadToEnd();
                    // Replacing "#next#" with a single character lets String.Split cut the script
                    // into one command per marked section.
                    command = command.Replace("#next#", "ƒ");
                    var batchCommands = command.Split('ƒ');

                    // Sections that are empty or only whitespace are dropped before counting, so
                    // trailing markers do not count as commands.
                    batchCommands = batchCommands.Where(x => x.Trim() != string.Empty).ToArray();

                    // The range is inclusive, so starNumber 100 and lastNumber 102 require exactly
                    // three commands, numbered 100, 101 and 102.
                    if (starNumber + batchCommands.Length != lastNumber + 1)
                        throw new InvalidOperationException("A quantidade de instruções SQL no pacote não condiz com o valor informado");

                    foreach (var batchCommand in batchCommands)
                    {
                        // Each command is trimmed and given a closing semicolon before it is
                        // stored.
                        _dctUpdateQueries.Add(starNumber, new UpdateCommand(starNumber, batchCommand.Trim() + ";  "));
                        starNumber++;
                    }
                }
            else
                throw new InvalidOperationException(string.Format("O arquivo '{0}' não foi encontrado no Resource.", resName));
        }

        private void AddMethod(int updateNumber, DatabaseUpdater.SQLMethod method)
        {
            _dctUpdateQueries.Add(updateNumber, new UpdateCommand(updateNumber, method));
        }

        private void UpdateQuery(int updateNumber, string query, params object[] objParams)
        {
            _dctUpdateQueries.Add(updateNumber, new UpdateCommand(updateNumber, query, objParams));
        }
        #endregion

        #region Update Database

        /// <summary>
        /// Entries are handed on in the dictionary's enumeration order, with one progress event
        /// after each.
        /// </summary>
        private void UpdateDatabase()
        {
            var intProgress = 0;
            foreach (var intKey in _dctUpdateQueries.Keys)
            {
                _dctUpdateQueries[intKey].Execute();
                if (OnUpdateChange != null)
                    OnUpdateChange(this, new UpdateArgs(Convert.ToInt32((100 * intProgress++) / _dctUpdateQueries.Values.Count)));
            }
        }
        #endregion

        #region Update Class
        /// <summary>
        /// Holds one numbered step, either a delegate or SQL text with optional parameters; the
        /// string-only constructor leaves the parameters null.
        /// </summary>
        public class UpdateCommand
        {
            private readonly string _command;
            private readonly DatabaseUpdater.SQLMethod _method;

            private readonly object[] _params;
            private readonly int _queryKey;

            public UpdateCommand(int queryKey, string strSql)
            {
                _queryKey = queryKey;
                _command = strSql;

            }

            public UpdateCommand(int queryKey, DatabaseUpdater.SQLMethod method)
            {
                _queryKey = queryKey;
                _method = method;
            }

            public UpdateCommand(int queryKey, string query, object[] objParams)
            {
                _queryKey = queryKey;
                _command = query;
                _params = objParams;
            }

            internal void Execute()
            {
                // A delegate wins over SQL, so a step built from a method never reaches AddSQL.
                if (_method != null)
                {
                    Trace.WriteLine(string.Format("Atualizando banco de dados {0} :{1}", _queryKey, _method.Method.Name));
                    DatabaseUpdater.Instance.AddMethod(_queryKey, _method);
                    Trace.WriteLine(string.Format("Saindo atualizando banco de dados {0} :{1}", _queryKey, _method.Method.Name));
                }
                else
                {
                    Trace.WriteLine(string.Format("Atualizando banco de dados {0} :{1}", _queryKey, _command));
                    DatabaseUpdater.Instance.AddSQL(_queryKey, _command, _params);
                    Trace.WriteLine(string.Format("Saindo atualizando banco de dados {0} :{1}", _queryKey, _command)); 
                }
            }
        }
        #endregion

        public event EventHandler<UpdateArgs> OnUpdateChange;

        public class UpdateArgs : EventArgs
        {
            public UpdateArgs(int updateProgress)
            {
                UpdateProgress = updateProgress;
            }

            public int UpdateProgress { get; set; }
        }

        /// <summary>
        /// Every trigger named TC_ is dropped inside one transaction; any failure rolls back all
        /// drops and the exception is not passed on.
        /// </summary>
        public void ClearTableChangeTriggers()
        {
            var connection = IntelliConnection.GetFreeConnection();
            var transaction = connection.Connection.BeginTransaction();
            try
            {
                var triggers = DataObjectRow.Select("select rdb$trigger_name, rdb$relation_name  from rdb$triggers where rdb$trigger_name starting with 'TC_';", transaction);

                foreach (var trigger in triggers)
                {
                    // The trigger name is trimmed because the system table returns it padded with
                    // spaces.
                    var triggerName = trigger["rdb$trigger_name"].ToString().Trim();
                    ClearTableChangeTrigger(triggerName, transaction);
                }

                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
            }
        }

        public void ProcessTableChangeTriggers()
        {
            var connection = IntelliConnection.GetFreeConnection();
            var transaction = connection.Connection.BeginTransaction();
            try
            {

                // Selects ordinary tables with an ID column, excluding views (those with view BLR)
                // and system relations.
                var tables = DataObjectRow.Select(@"select f.rdb$relation_name
                                from rdb$relation_fields f
                                join rdb$relations r on f.rdb$relation_name = r.rdb$relation_name
                                and r.rdb$view_blr is null 
                                and (r.rdb$system_flag is null or r.rdb$system_flag = 0)
                                group by f.rdb$relation_name , f.rdb$field_name 
                                HAVING f.rdb$field_name = 'ID' order by f.rdb$relation_name;", transaction);

                var triggers = DataObjectRow.Select("select rdb$trigger_name, rdb$relation_name  from rdb$triggers where rdb$trigger_name starting with 'TC_';", transaction);

                // The running trigger count supplies the numeric suffix, so each trigger created
                // here gets a different number.
                var triggerCount = triggers.Count;

                foreach (var table in tables)
                {
                    var tableName = table["rdb$relation_name"].ToString().Trim();

                    var i = triggerCount;

                    // A table that already has any TC_ trigger is skipped, so running this again
                    // creates only the missing ones.
                    var trigger = triggers.FirstOrDefault(t =>
                        t["rdb$relation_name"].ToString().Trim().Equals(tableName.ToString()));

                    // TABLE_CHANGE is excluded because these triggers write into it, and
                    // LOG_TABLE_CHANGE is excluded as well.
                    if (trigger == null && tableName != "TABLE_CHANGE" && tableName != "LOG_TABLE_CHANGE")
                    {
                        /* Composing the trigger name from the first letter of each word: ACADEMY_INFO to A_I_<INDEX> */
                        var tableNameFragments = tableName.Split('_');
                        // A name with an empty segment, such as one starting with an underscore,
                        // makes [0] throw, which rolls back every trigger created in this run.
                        var composedName = tableNameFragments[0].ToCharArray()[0].ToString();

                        for (var index = 1; index < tableNameFragments.Length; index++)
                        {
                            composedName += ("_" + tableNameFragments[index].ToCharArray()[0]);
                        }

                        // With three existing TC_ triggers, ACADEMY_INFO becomes A_I_00003, and
                        // the trigger is named TC_A_I_00003.
                        composedName += "_" + i.ToString("D5");

                        CreateTableChangeTrigger(table["rdb$relation_name"].ToString().Trim(), composedName, transaction);

                        triggerCount++;
                    }

                }

                transaction.Commit();
            }
            catch
            {
                // Any error undoes all trigger creations from this run and is not passed on.
                transaction.Rollback();
            }
        }

        private void CreateTableChangeTrigger(string tableName, string composedName, IDbTransaction transaction)
        {
            // Operation codes are 0 for insert, 1 for update and 2 for delete; deletes record
            // old.ID because no new row exists.
            var strCommand = string.Format(@"create trigger TC_{1} for {0} 
                   after insert or update or delete
                 as
                 begin
                   if (inserting)
                     then insert into TABLE_CHANGE (TABLE_NAME, TABLE_ID, OPERATION) values ('{0}', new.ID, 0);
                   else IF(updating)
                   	then insert into TABLE_CHANGE (TABLE_NAME, TABLE_ID, OPERATION) values ('{0}', new.ID, 1);
                   else IF(deleting)
                   	then insert into TABLE_CHANGE (TABLE_NAME, TABLE_ID, OPERATION) values ('{0}', old.ID, 2);
                 end;", tableName, composedName);

            DataObjectRow.ExecuteNonQuery(strCommand, transaction);
        }

        private void ClearTableChangeTrigger(string triggerName, IDbTransaction transaction)
        {
            var strCommand = string.Format("DROP TRIGGER {0};", triggerName);

            DataObjectRow.ExecuteNonQuery(strCommand, transaction);
        }

        /// <summary>
        /// Passes the nullable value to DataConvert.ToInt64 with 0 as the fallback.
        /// </summary>
        private static long ToInt64OrZero(long? value)
        {
            return DataConvert.ToInt64(value, 0);
        }
    }
}
