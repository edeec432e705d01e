/*
 * Copies an academy's records from an Oracle source schema named zim into the local system in one
 * pass, driven by Sincronize. Sincronize first connects to the source and reads every table it
 * needs into memory. It then switches the connection to the local database and runs the import
 * steps that the ConfigForm flags switch on. The steps run in a fixed order, so people,
 * agreements, activities and classes exist before enrolments, payments and plan dates refer to
 * them. Source codes are shifted by per-type offsets into one Person.Code space, and most steps
 * look records up by those codes or by names before inserting, so a rerun mostly skips what
 * already exists. The shared _isRunning flag lets Stop end the run between rows, and the message
 * observer gets a progress line for each step and for many rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data;
using Microsoft.Win32;
using System.Windows.Forms;

using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib;


using Bridevan.Biblioteca.DatabaseLib.DataObject;
using DataObject = Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Factories;
using Bridevan.Biblioteca.DatabaseLib.Util;
using TalnoZa.Patterns;
using System.Drawing;

namespace BrameVio
{
    /// <summary>
    /// Importer built on SingletonPattern&lt;BrameVio&gt; and exposed through IImporterInterface.
    /// One instance holds the config form, the running flag and the observer of the current run, so
    /// its methods share that state across a whole Sincronize call.
    /// </summary>
    public class BrameVio : SingletonPattern<BrameVio>, IImporterInterface
    {
        /// <summary>
        /// Offsets added to a source code to give the Person.Code of each kind of person, so equal
        /// numbers from the four source tables land in separate ranges. Teacher 15 becomes 200015,
        /// employee 15 becomes 300015 and pupil 15 stays 15. The import steps rebuild codes with
        /// these same offsets to find people again, so changing one here changes how every one of
        /// them looks people up.
        /// </summary>
        private long TEACHER_ADD_CODE = 200000;
        private long EMPLOYEE_ADD_CODE = 300000;
        private long VISITOR_ADD_CODE = 400000;
        /// <summary>
        /// Written as 000000 but simply 0, so pupil codes stay as they are in the source.
        /// ImportSchemeDetails looks pupils up by the raw code, which finds the same pupils only
        /// while this stays 0.
        /// </summary>
        private long PUPIL_ADD_CODE = 000000;


        /// <summary>
        /// When true, a source turma is split into one class per marked weekday, and its
        /// IntelliReserved key gets the suffix from GetPosfixPupilClassIntelliReserved.
        /// ImportPupilClass and ImportRelPupilClass both read this flag, and enrolments only find
        /// their classes when both steps build keys the same way.
        /// </summary>
        private bool _breakPupilClassesByDaysOfWeek = true;

        /// <summary>
        /// Observer of the run in progress. It is set at the start of Sincronize, used by every
        /// import step for progress lines, and used by Stop to clear its IsRunning.
        /// </summary>
        private IMessageObserver _messageObserver;

        /// <summary>
        /// Settings form whose fields supply the source server, user and password, and whose
        /// boolean flags choose which import steps Sincronize runs.
        /// </summary>
        private ConfigForm _config = new ConfigForm();

        /// <summary>
        /// Lets the host show the settings form. The same instance is read at the start of each
        /// Sincronize, so changes made in it apply to the next run.
        /// </summary>
        public Form ConfigForm {get { return _config; } }

        /// <summary>
        /// True while Sincronize is working. It blocks a second call during a run, and every import
        /// step and loop checks it so Stop can end the run. It is cleared after the run whether or
        /// not a step threw.
        /// </summary>
        private bool _isRunning = false;
        /// <summary>
        /// Invoked at the end of each Sincronize call that actually started, after _isRunning is
        /// cleared, with this instance as sender and null event arguments.
        /// </summary>
        public EventHandler OnFinish;

        /// <summary>
        /// Runs the whole import on the calling thread. All reads happen first because, once
        /// InitializeRemoteDatabase switches the connection, DataObjectRow queries go to the local
        /// database instead. An exception that escapes a step ends the run at that step and is
        /// shown in a message box.
        /// </summary>
        public void Sincronize(IMessageObserver messageObserver)
        {

            // A second call during a run returns at once, without touching the observer or raising
            // OnFinish.
            if (_isRunning)
                return;
            _isRunning = true;
            _messageObserver = messageObserver;
            // The observer's own IsRunning mirrors the flag here, and Stop sets it back to false.
            messageObserver.IsRunning = _isRunning;
            string password = _config.Password;
            string server = _config.Server;
            string user = _config.User;
            
            try
            {
                // Connections are cleared before the source factory is installed, and cleared
                // again before the switch to the local database further down. All reads in between
                // use this source connection.
                IntelliConnection.ClearAllConnection();
                // The format arguments are positional: {0} is the password, {1} the server host
                // and {2} the user, so the argument order differs from the order in which they
                // appear in the string.
                FactoryManager.Instance.InstallFactory(string.Format("provider=Oracle;User Id={2};Password={0};Data Source=(DESCRIPTION = (ADDRESS = (PROTOCOL = TCP)(HOST = {1})(PORT = 1521)) (CONNECT_DATA = (SERVER = DEDICATED) (SERVICE_NAME = XE)))", password, server, user));

                _messageObserver.SendMessage("Carregando alunos");
                // Whole source tables are read into memory here, and the import steps work only on
                // these lists. Rows added to the source after this point are not seen by this run.
                List<DataObjectRow> pupilRows = DataObjectRow.Select("select * from zim.alunos");
                
                _messageObserver.SendMessage("Carregando professores");
                List<DataObjectRow> teacherRows = DataObjectRow.Select("select * from zim.professores");

                _messageObserver.SendMessage("Carregando funcionários");
                List<DataObjectRow> employeeRows = DataObjectRow.Select("select * from zim.funcionarios");

                _messageObserver.SendMessage("Carregando visitantes");
                List<DataObjectRow> visitorRows = DataObjectRow.Select("select * from zim.visitantes");

                
                _messageObserver.SendMessage("Carregando turmas");
                List<DataObjectRow> zimTurmas = DataObjectRow.Select("select * from zim.turmas");




                _messageObserver.SendMessage("Carregando modalidades");
                List<DataObjectRow> zimModalidades = DataObjectRow.Select("select * from zim.modalidades");


                _messageObserver.SendMessage("Carregando convenios");
                List<DataObjectRow> zimConvenios = DataObjectRow.Select("select * from zim.convenios");


                _messageObserver.SendMessage("Carregando salas");
                // Rooms, levels and modality groups come from the same general table, told apart
                // by codtbl. LIKE without wildcards matches only that exact text, trailing space
                // included.
                List<DataObjectRow> zimSalas = DataObjectRow.Select("select * from zim.tabelasgerais where codtbl like '55 '");

                _messageObserver.SendMessage("Carregando Niveis");
                List<DataObjectRow> zimNiveis = DataObjectRow.Select("select * from zim.tabelasgerais where codtbl like '52 '");


                _messageObserver.SendMessage("Carregando grupos  de modalidades ");
                List<DataObjectRow> zimModalidadesGrupos = DataObjectRow.Select("select * from zim.tabelasgerais where codtbl like '112'");


                _messageObserver.SendMessage("Carregando ensalamentos");
                List<DataObjectRow> relPupilClassRows = DataObjectRow.Select("select * from zim.ensalamentos");

                _messageObserver.SendMessage("Carregando movimentos");
                List<DataObjectRow> movimentos = DataObjectRow.Select("select * from zim.movimentos");

                
                _messageObserver.SendMessage("Carregando conta corrente");
                List<DataObjectRow> ccorrenteRows = DataObjectRow.Select("select * from zim.CCORRENTES");


                _messageObserver.SendMessage("Carregando vencimentos");
                // For each pupil, this finds the latest data_fimori among movements that have
                // items. It then joins back to every movement of that pupil ending on that date,
                // and to the modalities of its items. A pupil can therefore yield several rows
                // with the same date and different descricao. ImportSchemeDetails applies them in
                // turn, so the last one sets the plan period. Pupils with no movement items give
                // no row.
                List<DataObjectRow> vencimentosRows = DataObjectRow.Select(@"select x.codigo,x.nome,x.convenio, x.data_fimori,moda.descricao
                from (
                select a.codigo,a.nome,A.CONVENIO, max(m.data_fimori) as data_fimori
                from zim.alunos a  
                inner join zim.movimentos m on (a.codigo=m.aluno) 
                inner join zim.itens_mov im on (im.numero=m.numero)
                group by a.codigo,a.nome,a.convenio)  x  
                inner join zim.movimentos m2 on (m2.aluno=x.codigo and m2.data_fimori = x.data_fimori)
                inner join zim.itens_mov im2 on (im2.numero=m2.numero)
                inner join zim.modalidades moda on (moda.codigo=im2.modalidade )");


                // Stays empty when biometric import is off, so the template step later has nothing
                // to work on.
                List<DataObjectRow> TBLBIOMETRICA = new List<DataObjectRow>();
                if (_isRunning && _config.Biometric)
                {
                    _messageObserver.SendMessage("Carregando templates de biometria");
                    try
                    {
                        // A scratch table left by an earlier run is dropped first. When no such
                        // table exists, the error is ignored.
                        DataObjectRow.ExecuteNonQuery("DROP TABLE  zim.TBLBIOMETRICA_TEMP ");
                    }
                    catch
                    {

                    }
                    // TO_LOB can only be used in the select list of an INSERT ... SELECT, so the
                    // templates pass through this scratch table, whose BIOFEATURES blob the next
                    // query reads back.
                    DataObjectRow.ExecuteNonQuery(@"CREATE TABLE  zim.TBLBIOMETRICA_TEMP 
                                           (	CODUSUARIO VARCHAR2(50) NOT NULL ENABLE, 
                    	                    INDICEDEDO NUMBER(3,0), 
                    	                    BIOFEATURES  blob, 
                    	                    BIOSIZE NUMBER(10,0)
                                           )");
                    DataObjectRow.ExecuteNonQuery(@"INSERT INTO zim.TBLBIOMETRICA_TEMP SELECT 
                                                                        CODUSUARIO,
                                                                        INDICEDEDO,
                                                                        TO_LOB(BIOFEATURES),
                                                                        BIOSIZE
                                                                        from zim.TBLBIOMETRICA");
                    TBLBIOMETRICA = DataObjectRow.Select("select   T1.* from zim.TBLBIOMETRICA_TEMP T1");
                    // The scratch table is dropped right after reading. If the insert or select
                    // throws, the table stays until the drop at the start of the next biometric
                    // run.
                    DataObjectRow.ExecuteNonQuery("DROP TABLE  zim.TBLBIOMETRICA_TEMP ");
                }





                // From here on the target is the local database named in the registry. An empty
                // location falls back to the local host and the default install folder.
                AllThingsManager.Instance.DatabaseHost = AppRegistry.Instance.DatabaseServerAddress;
                AllThingsManager.Instance.DatabasePath = AppRegistry.Instance.DatabaseLocation;

                if (AllThingsManager.Instance.DatabasePath == string.Empty)
                {
                    AllThingsManager.Instance.DatabaseHost = "localhost";
                    AllThingsManager.Instance.DatabasePath = @"C:\Program Files\Caldazo\IntelliBody\";
                }

                IntelliConnection.ClearAllConnection();
                // After this call, DataObjectRow and the data objects work against the local
                // database, so a source query can only be placed above this point.
                AllThingsManager.Instance.InitializeRemoteDatabase();

                // Teachers go first because ImportPupilClass finds a class's teacher by the
                // professor code plus TEACHER_ADD_CODE, and ImportTemplates falls back to that
                // same range.
                if (_isRunning && _config.Teachers)
                {
                    _messageObserver.SendMessage("Iniciando importação de professores");

                    ImportTeacher(teacherRows);
                }

                // Employees and visitors are gated by the Teachers flag too, so they are imported
                // only when teacher import is on.
                if (_isRunning && _config.Teachers)
                {
                    _messageObserver.SendMessage("Iniciando importação de funcionários");

                    ImportEmployee(employeeRows);

                    _messageObserver.SendMessage("Iniciando importação de visitantes");

                    ImportVisitor(visitorRows);
                }

                // Pupils must exist before enrolments, payments, credits and plan dates, because
                // those steps all look pupils up by code.
                if (_isRunning && _config.Pupils)
                {
                    _messageObserver.SendMessage("Iniciando importação de alunos");

                    ImportPupil(pupilRows);

                }

                // Agreements are created or updated before ImportSchemeDetails, which finds them
                // by name to set a scheme's AccordId.
                if (_isRunning && _config.Accords)
                {
                    _messageObserver.SendMessage("Iniciando importação de convenios");

                    ImportConvenios(zimConvenios );
                }

                // Templates are matched to people already imported, so this step runs after all
                // four person steps.
                if (_isRunning && _config.Biometric)
                {
                    _messageObserver.SendMessage("Iniciando importação de templates de biometria");

                    ImportTemplates(TBLBIOMETRICA );

                }
                // Classes create any missing activities, rooms and levels. They must exist before
                // ImportRelPupilClass looks them up by IntelliReserved.
                if (_isRunning && _config.PupilClasses)
                {
                    _messageObserver.SendMessage("Iniciando importação de turmas");

                    ImportPupilClass(zimTurmas, zimModalidades, zimModalidadesGrupos, zimSalas, zimNiveis);
                   
                }

                if (_isRunning && _config.RelPupilclasses)
                {
                    _messageObserver.SendMessage("Iniciando importação de ensalamentos");

                    ImportRelPupilClass(relPupilClassRows);
                }

                // Products reuse GetActivity, so activities inserted while importing classes are
                // found again by name here rather than created a second time.
                if (_isRunning && _config.Products)
                {
                    _messageObserver.SendMessage("Iniciando importação de modalidades");

                    ImportProducts(zimModalidades, zimModalidadesGrupos);
                }

                if (_isRunning && _config.Payments)
                {
                    _messageObserver.SendMessage("Iniciando importação de movimentos financeiros");

                    ImportIncomes(movimentos);
                }

                // Plan adjustment runs here, before plan dates are imported, and again after
                // ImportSchemeDetails when the same flag is on.
                if (_isRunning && _config.MakePlans)
                {
                    _messageObserver.SendMessage("Criando planos baseados nas matriculas");

                    PupilUtil.PupilsSchemeItemAjustmentByEnrolls(_messageObserver);
                }

                if (_isRunning && _config.Maturity)
                {
                    _messageObserver.SendMessage("Iniciando importação de vencimentos");

                    ImportSchemeDetails(vencimentosRows, zimConvenios);
                }

                if (_isRunning && _config.MakePlans)
                {
                    _messageObserver.SendMessage("Ajustando vencimentos de planos");

                    // Second pass under the same flag, now after Pay dates, periods and agreements
                    // have been changed. It is given the observer argument, which is the same
                    // object as _messageObserver.
                    PupilUtil.PupilsSchemeItemAjustmentByEnrolls(messageObserver);
                }

                if (_isRunning && _config.MoneyAccount)
                {
                    _messageObserver.SendMessage("Importat créditos");

                    ImportPersonMoneyAccount(ccorrenteRows);
                }



                if (_isRunning && _config.FixPhoneNumbers)
                {
                    _messageObserver.SendMessage("Corrigindo números de telefone");
                    PersonUtil.FixPhoneNumbers();
                }

                // Also reached after Stop, because every remaining step is skipped once _isRunning
                // is false.
                _messageObserver.SendMessage("Sincronização finalizada");
            }
            catch (Exception ex)
            {
                // Any exception stops the remaining steps and is shown in a message box. The lines
                // after the catch still run, so the flag is cleared and OnFinish fires after a
                // failure too.
                MessageBox.Show(ex.Message);
            }
            _isRunning = false;
            if (OnFinish != null)
                OnFinish(this, null);
        }


        
        /// <summary>
        /// Turns each CCORRENTES row into account entries for a pupil. A positive CREDITO becomes
        /// an entry of that value, and a positive debito an entry of its negative, both dated by
        /// the row's data field. For example, a row with CREDITO 50 and debito 20 gives +50 and
        /// -20. An entry is skipped when one with the same person, date and value already exists,
        /// so reruns add nothing. Two equal entries on one day also end up as a single one.
        /// </summary>
        private void ImportPersonMoneyAccount(List<DataObjectRow> ccorrenteRows)
        {
            Pupil pupil;
            foreach (DataObjectRow row in ccorrenteRows)
            {
                // Pupil codes carry PUPIL_ADD_CODE, as in ImportPupil. Rows whose pupil is not
                // found add nothing.
                pupil = Pupil.GetByCode(DataConvert.ToInt64(row["codigo"], 0) + PUPIL_ADD_CODE);
                if (pupil.Id > 0)
                {
                    if (DataConvert.ToDecimal(row["CREDITO"], 0, int.MaxValue) > 0)
                    {
                        DateTime date = DataConvert.ToDateTime(row["data"]);

                        if (PersonMoneyAccount.SelectBy(pupil.PersonId, date, DataConvert.ToDecimal(row["CREDITO"], 0, int.MaxValue)).Count == 0)
                        {
                            new PersonMoneyAccount
                            {
                                PersonId = pupil.PersonId,
                                Description = @"Credito importado",
                                MoneyValue = DataConvert.ToDecimal(row["CREDITO"], 0, int.MaxValue),
                                OperationDate = date

                            }.Insert();
                        }

                    }

                    if (DataConvert.ToDecimal(row["debito"], 0, int.MaxValue) > 0)
                    {
                        DateTime date = DataConvert.ToDateTime(row["data"]);

                        // The lookup uses the negated value, matching how debits are stored just
                        // below.
                        if (PersonMoneyAccount.SelectBy(pupil.PersonId, date, -DataConvert.ToDecimal(row["debito"], 0, int.MaxValue)).Count == 0)
                        {

                            new PersonMoneyAccount
                            {
                                PersonId = pupil.PersonId,
                                Description = @"Debito importado",
                                MoneyValue = -DataConvert.ToDecimal(row["debito"], 0, int.MaxValue),
                                OperationDate = date

                            }.Insert();
                        }
                    }
                }

            }

        }
        /// <summary>
        /// Creates or updates one Accord per source agreement, keyed by its description. The
        /// discount is the row's percentual. When that is 0, it is read from a number followed by %
        /// in the name, so "EMPRESA 15 %" gives 15, and a name with no such number keeps 0.
        /// </summary>
        private void ImportConvenios(List<DataObjectRow> zimConvenios)
        {
            string convenioName;
            decimal discont;
            foreach (DataObjectRow row in zimConvenios)
            {
                if (!_isRunning)
                    break;
                convenioName = row["descricao"].ToString();
                discont = Convert.ToDecimal(row["percentual"]);
                if (discont == 0)
                {
                    // The group takes the digits plus any spaces before the % sign, and
                    // Convert.ToDecimal accepts the trailing spaces. Only the first match counts,
                    // so "10% A 20%" gives 10.
                    System.Text.RegularExpressions.Regex regExpr = new System.Text.RegularExpressions.Regex(@"(?<discount>[0-9]+[\s]*)\%");
                    System.Text.RegularExpressions.Match match = regExpr.Match(convenioName);
                    if (match.Success)
                    {
                        discont = Convert.ToDecimal(match.Groups["discount"].Value);
                    }
                }

                // Matching is by name, so an agreement renamed in the source creates a new Accord.
                // When several accords share a name, only the first one returned is updated.
                List<Accord> accords = Accord.SelectByName(convenioName);

                if (accords.Count > 0)
                {
                    accords[0].Discount = discont;
                    accords[0].Update();

                }
                else
                {
                    new Accord
                    {
                        Name = convenioName,
                        Discount = discont
                    }.Insert();
                }

            }
        }

        /// <summary>
        /// Sets plan end dates, periods and agreements from the vencimentos query. For each row
        /// whose pupil exists, every RelPupilScheme link of that pupil is visited. A link that is
        /// not canceled has its Pay moved past data_fimori when that date is later. The linked
        /// Scheme gets MonthPeriod from GetPeriod on the modality description, and AccordId from
        /// the pupil's source convenio. A pupil with several rows has them applied in turn, so the
        /// last row decides the period.
        /// </summary>
        private void ImportSchemeDetails(List<DataObjectRow> vencimentos, List<DataObjectRow> zimConvenios)
        {
            Pupil pupil;
            DateTime pay;
            Scheme scheme;
            foreach (var item in vencimentos)
            {
                if (!_isRunning)
                    break;
                pupil = Pupil.GetByCode(Convert.ToInt64(item["codigo"]));

                if (pupil.Id > 0)
                {
                    foreach (RelPupilScheme rel in RelPupilScheme.GetByPupil(pupil.Id))
                    {
                        // Canceled links keep their Pay date, but the scheme below is still
                        // updated for them.
                        if (rel.Status != Constants.PupilStatus.Canceled)
                        {
                            pay = DateTime.Parse(item["data_fimori"].ToString());
                            // Pay only moves forward. With Pay on the 5th and data_fimori on the
                            // 10th, Pay becomes the 11th. With data_fimori on the 3rd, nothing
                            // changes.
                            if (pay > rel.Pay)
                            {
                                rel.Pay = pay.AddDays(1);
                                rel.Update();
                            }
                            

                        }
                        // A fresh Scheme object is loaded for each link, so each linked scheme is
                        // written once for every vencimento row of the pupil.
                        scheme = new Scheme(rel.SchemeId);
                        // GetPeriod gives 0 when the description names no period, and 0 or less is
                        // raised to one month.
                        scheme.MonthPeriod = GetPeriod(item["descricao"].ToString());
                        if (scheme.MonthPeriod<=0)
                            scheme.MonthPeriod = 1M;
                        // The pupil's convenio code picks the source agreement, and its
                        // description finds the Accord by name, as ImportConvenios stored it. With
                        // no match, AccordId keeps the loaded value.
                        List<DataObjectRow> convenios = zimConvenios.Where(x => x["codigo"].ToString() == item["convenio"].ToString()).ToList();
                        if (convenios.Count > 0)
                        {
                            List<Accord> accorders = Accord.SelectByName(convenios[0]["descricao"].ToString());
                            if (accorders.Count > 0)
                            {
                                scheme.AccordId = accorders[0].Id;
                            }
                        }

                        _messageObserver.SendMessage(string.Format("Importando vencimento de plano de : {0}", Person.GetFromPupilId(pupil.Id).Name ) );

                           scheme.Update();

                    }
                }
            }
        }
        /// <summary>
        /// Returns 0 when no keyword appears.
        /// </summary>
        private int GetPeriod(string description)
        {
            // Maps a description to a period in months by keyword. TRIMESTRE, TRIMESTRAL or TRIM
            // give 3; SEMESTRE, SEMESTRAL or SEMEST give 6; " ANO" or ANUAL give 12. The checks
            // run in this order and each later hit overwrites period, so "TRIMESTRAL ANUAL" gives
            // 12. Each matched keyword is blanked out before the next check, so a shorter stem
            // does not hit a word already counted. Matching is case-sensitive, so only uppercase
            // keywords count.
            int period = 0;
            

			if (description.IndexOf("TRIMESTRE")>=0)
            {
                period = 3;
                description = description.Replace("TRIMESTRE", " ");
            }
			if (description.IndexOf("TRIMESTRAL")>=0)
            {
                period = 3;
                description = description.Replace("TRIMESTRAL", " ");
            }
            if (description.IndexOf ("TRIM")>=0)
            {
                period = 3;
                description = description.Replace("TRIM", " ");
            }
            if (description.IndexOf("SEMESTRE")>=0)
            {
                period = 6;
                description = description.Replace("SEMESTRE", " ");
            }
            if (description.IndexOf("SEMESTRAL") >= 0)
            {
                period = 6;
                description = description.Replace("SEMESTRAL", " ");
            }
            description = description.Replace("SEMANA", " ");
            if (description.IndexOf ("SEMEST")>=0)
            {
                period = 6;
                description = description.Replace("SEMEST", " ");
            }
            // " ANO" needs a leading space, so ANO at the very start is not counted, while a later
            // word beginning with ANO, such as " ANOS", is.
            if (description.IndexOf(" ANO")>=0)
            {
                period = 12;
                description = description.Replace(" ANO", " ");
            }
            if (description.IndexOf("ANUAL") >= 0)
            {
                period = 12;
                description = description.Replace("ANUAL", " ");
            }

            return period;

        }

        /// <summary>
        /// Builds products from the source modalities. A modality that GetActivity maps to an
        /// activity becomes a weekly monthly-service product, named from the activity, the weekly
        /// count and the category. A modality for which GetActivity returns null becomes a simple
        /// product named by its own description. A name that already exists is not inserted again.
        /// When a name exists more than once, the cheapest copy is deleted along with its history
        /// and plan items.
        /// </summary>
        private void ImportProducts(List<DataObjectRow> zimModalidades, List<DataObjectRow> zimModalidadesGrupos)
        {

            // Existing descriptions are trimmed first, so the lookups below, which use trimmed
            // names, find them.
            foreach (Product product in Product.SelectAll())
            {
                product.Description = product.Description.Trim();
                product.Update();
            }

            string produto;
            Activity activity;
            foreach (DataObjectRow row in zimModalidades)
            {
                if (!_isRunning)
                    break;

                produto = row["descricao"].ToString().ToUpper();


                // Called for every modality, so this may insert a new Activity even when the
                // product itself is then skipped as already present.
                activity = GetActivity(row["codigo"], zimModalidades, zimModalidadesGrupos);

                // Finds a single-digit weekly count between a leading space and an X. In "NATACAO
                // 2X SEMANA" the group is " 2X " and t is "2"; produto becomes "NATACAOSEMANA",
                // then "NATACAO" once SEMANA is removed. Two-digit counts and a count at the very
                // start do not match, which leaves times at 0.
                System.Text.RegularExpressions.Regex regExTimes = new System.Text.RegularExpressions.Regex(@"(?<times>\s[0-9][\s]*X[\s]*)");

                int times = 0;
                System.Text.RegularExpressions.Match match = regExTimes.Match(produto);

                if (match.Success)
                {
                    string t = match.Groups["times"].ToString().Replace("X", "").Trim();
                    produto = produto.Replace(match.Groups["times"].ToString(), "").Replace("SEMANA", "").Trim();
                    times =Convert.ToInt32( t);
                    
                }
                string category = string.Empty;
                // IndexOf > 0 ignores a keyword at position 0, so only a word after the start sets
                // the category. LIGHT is checked last and wins over Promocional.
                if (produto.IndexOf("PROMOCIONAL") >0)
                {
                    category = "Promocional";
                    produto = produto.Replace("PROMOCIONAL", " ");
                }
                if (produto.IndexOf("PROMOC")>0)
                {
                    category = "Promocional";
                    produto = produto.Replace("PROMOC", " ");
                }
                if (produto.IndexOf("LIGHT")>0)
                {
                    category = "Light";
                    produto = produto.Replace("LIGHT", " ");
                }

                Category categoria = null;
                // The category is looked up by description and inserted when missing, so every
                // product of that kind shares one Category row.
                if (category!= string.Empty)
                {
                    if (Category.SelectByDescription(category).Count > 0)
                    {
                        categoria = Category.SelectByDescription( category)[0];
                    }
                    else
                    {
                        
                        categoria = new Category { Description=category };
                        categoria.Insert();
                        
                    }

                }
								
        
                string productName= string.Empty ;
                if (activity != null)
                {
                    // For an activity named A with times 2 and no category, the parts join to "A
                    // 2x " before formatting and trimming. The cleaned produto text is not part of
                    // this name.
                    productName = activity.Name +  " " + ((times > 0) ? times.ToString() + "x"  : string.Empty) + " " + category;
                    productName = DataObject.GetStringDefaultFormat( productName).Trim();
                    List<Product> products = Product.SelectByDescription(productName);
                    if (products.Count == 0)
                    {
                        Product product = new Product();
                        product.ActivityId = activity.Id;
						// -1 is stored when no category keyword was found.
						if (categoria!= null)
							product.CategoryId = categoria.Id;
						else
							product.CategoryId = -1;
							
                        product.Description = productName;
                        product.Frequency = times;
                        product.FrequencyType = Constants.FrequencyType.Weekly;
                        product.ProductReleaseRule = Constants.ProductReleaseRule.PupilClassSchedule;
                        product.ProductType = Constants.ProductType.MonthlyService;
                        // The price is the source valor_total. This loop has no catch, so a value
                        // Convert cannot read throws out of the step, and Sincronize skips every
                        // step after it.
                        product.ProductValue = Convert.ToDecimal(row["valor_total"]);
                        product.Insert();
                        _messageObserver.SendMessage(string.Format("Importanto  o produto {0}", productName));
                    }
                    else
                    {
                        #region Code
                        // Only one copy is removed per source row: the one with the lowest
                        // ProductValue, or the first of equal ones. With three copies priced 80,
                        // 60 and 60, the first 60 is deleted and two copies remain.
                        if (products.Count > 1)
                        {
                            //Deleta produtos duplicados para aplicar o mais acertado
                            Product productDelete = new Product();
                            foreach (Product item in products)
                            {
                                if (productDelete.Id == 0)
                                {
                                    productDelete = item;
                                }
                                else
                                {
                                    if (item.ProductValue < productDelete.ProductValue)
                                    {
                                        productDelete = item;
                                    }
                                }
                            }
                            // History and plan items that point at the product are deleted before
                            // the product itself, so no rows are left referring to it.
                            foreach (HistoryProduct histProduct in HistoryProduct.SelectByProduct(productDelete.Id))
                            {
                                histProduct.Delete();
                            }
                            foreach (SchemeItem schItem in SchemeItem.GetFromProduct(productDelete.Id))
                            {
                                schItem.Delete();
                            }

                            productDelete.Delete();
                        }
                        #endregion
                        _messageObserver.SendMessage(string.Format("Ignorando o produto {0}", productName));
                    }
                }
                else //serviços
                {
                    // Service names come from the raw description, keeping count and period words,
                    // so each priced variant stays a product of its own.
                    productName =  DataObject.GetStringDefaultFormat(row["DESCRICAO"].ToString()).Trim();
                    List<Product> products = Product.SelectByDescription(productName );
                    if (products.Count == 0)
                    {
                        new Product
                        {
                            // -1 for both ids marks a product with no activity and no category.
                            ActivityId = -1 ,
                            CategoryId = -1 ,
                            Description = productName,
                            Frequency = 0,
                            FrequencyType = Constants.FrequencyType.Weekly,
                            ProductReleaseRule = Constants.ProductReleaseRule.PupilClassSchedule,
                            ProductType = Constants.ProductType.SimpleProduct,
                            ProductValue = Convert.ToDecimal(row["valor_total"])
                        }.Insert();
                        _messageObserver.SendMessage(string.Format("Importanto  o produto {0}", productName));
                    }
                    else
                    {
                        #region Code
                        // Same removal of the cheapest duplicate as in the activity branch.
                        if (products.Count > 1)
                        {
                            //Deleta produtos duplicados para aplicar o mais acertado
                            Product productDelete = new Product();
                            foreach (Product item in products)
                            {
                                if (productDelete.Id == 0)
                                {
                                    productDelete = item;
                                }
                                else
                                {
                                    if (item.ProductValue < productDelete.ProductValue)
                                    {
                                        productDelete = item;
                                    }
                                }
                            }
                            foreach (HistoryProduct histProduct in HistoryProduct.SelectByProduct(productDelete.Id))
                            {
                                histProduct.Delete();
                            }
                            foreach (SchemeItem schItem in SchemeItem.GetFromProduct(productDelete.Id))
                            {
                                schItem.Delete();
                            }

                            productDelete.Delete();
                        }
                        #endregion
                        _messageObserver.SendMessage(string.Format("Ignorando o produto {0}", productName));
                    }
                }
            }

        }
        private void ImportTemplates(List<DataObjectRow> TBLBIOMETRICA)
        {



            // Attaches fingerprint templates to people by the encoded codusuario. A person who
            // already has any fingerprint gets no more, so only the first row read for each person
            // is imported even when the source holds several fingers.
            foreach (DataObjectRow row in TBLBIOMETRICA)
            {
                if (!_isRunning)
                    break;
                // A bad row, such as a code shorter than two digits, is skipped without stopping
                // the loop.
                try
                {
                    // A codusuario that is not a positive number is passed over.
                    if (DataConvert.ToInt64(row["codusuario"], 0) > 0)
                    {
                        string valcod = DataConvert.ToString(row["codusuario"], "");
                        long valor = 0;
                        Person person = new Person();
                        // The first two digits give the kind of person and the rest gives the
                        // source code. For example, "11000123" has prefix 11 and code 123. Prefix
                        // 11 means pupils, 10 employees and 13 visitors.
                        valor = DataConvert.ToInt64(row["codusuario"].ToString().Substring(2), 0);
                        int valcod1 = DataConvert.ToInt32(row["codusuario"].ToString().Substring(0, 2), 0);

                        if (valcod1 == 11)
                        {
                            person = Person.SelectByCode(valor + PUPIL_ADD_CODE);
                        }
                        if (valcod1 == 10)
                        {
                            person = Person.SelectByCode(valor + EMPLOYEE_ADD_CODE);
                        }
                        if (valcod1 == 13)
                        {
                            person = Person.SelectByCode(valor + VISITOR_ADD_CODE);
                        }
                        // Also reached when a prefix lookup found nobody, so a row with any prefix
                        // falls back to the teacher range with the same code.
                        if (person.Id == 0)
                        {
                            person = Person.SelectByCode(valor + TEACHER_ADD_CODE);
                        }
                        // Rows with no matching person in any range add nothing.
                        if (person.Id == 0)
                            continue;


                        if (PersonFingerPrint.SelectByPerson(person.Id).Count == 0)
                        {

                            new PersonFingerPrint
                            {
                                // The blob is taken with an as-cast, so a value that is not a byte
                                // array gives a null Template.
                                PersonId = person.Id,
                                Template = row["biofeatures"] as byte[],
                                Finger = DataConvert.ToInt16(row["indicededo"], 0),
                                TemplateType = 5
                            }.Insert();

                        }
                    }



                }
                catch (Exception exc)
                {
                }
                if (!_isRunning)
                    break;
            }
        }

        private void ImportIncomes(List<DataObjectRow> movimentos)
        {

            // Every deal uses the method found by the name cheque, or the first method when that
            // lookup has no Id. An empty method list throws here, outside the row try, and ends
            // the run's remaining steps.
            PaymentMethod paymentMethod = PaymentMethod.Select("cheque");

            if (paymentMethod.Id <= 0)
                paymentMethod = PaymentMethod.SelectAll()[0];

            // Records each source movement that has a pupil as an income Deal plus an Income row.
            // A row that throws is dropped and the loop goes on to the next movement.
            foreach (DataObjectRow row in movimentos)
            {
                if (!_isRunning)
                    break;
                try
                {
                    if (DataConvert.ToInt64(row["aluno"], 0) > 0)
                    {
                        Pupil pupil = Pupil.GetByCode(DataConvert.ToInt64(row["aluno"], 0) + PUPIL_ADD_CODE);
                        if (pupil.Id <= 0)
                            continue;
                        Deal deal = new Deal();
                        deal.PersonId = pupil.PersonId;
                        deal.DealDate = DataConvert.ToDateTime(row["DATA_INI"]);
                        deal.Amount = DataConvert.ToDecimal(row["TOTAL_PAGO"], 0, int.MaxValue);
                        deal.Description = @"Pagamento Importado";
                        deal.Discount = 0;

                        // DATA_INI sets both the deal date and the status: a date before now means
                        // Paid, and any other date means PaidSchedule. In both cases PayDate
                        // equals DealDate.
                        if (DataConvert.ToDateTime(row["DATA_INI"]) < DateTime.Now)
                        {
                            deal.Paid = Constants.PayStatus.Paid;
                            deal.PayDate = deal.DealDate;
                        }
                        else
                        {
                            deal.Paid = Constants.PayStatus.PaidSchedule;
                            deal.PayDate = deal.DealDate;
                        }

                        deal.PaymentMethodId = paymentMethod.Id;
                        deal.OperationType = Constants.Deal.OperationType.Income;

                        // A deal with the same person, date and amount is treated as already
                        // imported and left alone. Income is inserted only for a newly inserted
                        // deal, using its Id after Insert.
                        if (Deal.Select(deal.PersonId, deal.DealDate, deal.Amount).Count == 0)
                        {
                            deal.Insert();

                            new Income { DealId = deal.Id }.Insert();
                            _messageObserver.SendMessage(string.Format("Importando pagamento código:{0} de {1} no valor de {2:n}", DataConvert.ToInt64(row["aluno"], 0), deal.DealDate, deal.Amount));
                        }
                        else
                        {
                            _messageObserver.SendMessage(string.Format("Ignorando pagamento código:{0} de {1} no valor de {2:n}", DataConvert.ToInt64(row["aluno"], 0), deal.DealDate, deal.Amount));
                        }


                    }



                }
                catch (Exception exc)
                {
                }
            }

        }

        /// <summary>
        /// Enrols pupils in the classes that ImportPupilClass created. dias_semana is read as seven
        /// positions, one per DayOfWeek from 0 to 6. Each X position looks up classes by turma code
        /// plus that day's suffix, then takes the first one with that DayOfWeek. For turma "T1"
        /// with an X at position 3, the key is "T1 SQS" and the class with DayOfWeek 3 is used. A
        /// pupil already linked to that class is left as is.
        /// </summary>
        private void ImportRelPupilClass(List<DataObjectRow> relPupilClassRows)
        {
            Pupil pupil;
            string intellireserved;
            List<PupilClass> pupilClassess;
            List<PupilClass> pupilClassessWhatings;
            foreach (DataObjectRow row in relPupilClassRows)
            {

                if (!_isRunning)
                    break;
                try
                {
                    pupil = Pupil.GetByCode(Convert.ToInt64(row["codigo"]) + PUPIL_ADD_CODE);
                    if (pupil.Id <= 0)
                        continue;

                    // A dias_semana shorter than seven characters makes ElementAt throw, and the
                    // catch below drops the rest of that row.
                    for (int i = 0; i < 7; i++)
                    {
                        intellireserved = row["turma"].ToString();
                        if (_breakPupilClassesByDaysOfWeek)
                            intellireserved += GetPosfixPupilClassIntelliReserved(i);
                        
					    pupilClassess = PupilClass.SelectPupilClassByIntelliReserved(intellireserved);

                        if (row["dias_semana"].ToString().ElementAt(i).ToString().Equals("X"))
                        {
                            pupilClassessWhatings = pupilClassess.Where(x => x.DayOfWeek == i).ToList();
                            if (pupilClassessWhatings.Count > 0)
                            {
                                PupilClass pupilClass = pupilClassessWhatings[0];
                                if (RelPupilClass.SelectByPupilAndClass(pupil.Id, pupilClass.Id, -1000).Id <= 0)
                                {
                                    PupilUtil.EnrollPupil(pupil.Id, pupilClass.Id, -10);
                                    _messageObserver.SendMessage(string.Format("Importando ensalamento do aluno {0} para turma : {1}", Convert.ToInt64(row["codigo"]), pupilClass.IntelliReserved));
                                }
                                else
                                {
                                    _messageObserver.SendMessage(string.Format("Ignorando ensalamento do aluno {0} para turma : {1}", Convert.ToInt64(row["codigo"]), pupilClass.IntelliReserved));

                                }
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                }

            }
        }

        /// <summary>
        /// Creates classes from source turmas. A turma is skipped when its code, alone or with the
        /// suffix TQ, SQS or S, already matches an IntelliReserved value. Otherwise one PupilClass
        /// is filled with teacher, activity, room, level, times and vacancies. It is then inserted
        /// once for each day marked X in dias_semana, with IntelliReserved and DayOfWeek changed
        /// per day. A turma that throws at any point is skipped by the catch at the end.
        /// </summary>
        private void ImportPupilClass(List<DataObjectRow> zimTurmas, List<DataObjectRow> zimModalidades, List<DataObjectRow> zimModalidadesGrupos, List<DataObjectRow> zimSalas, List<DataObjectRow> zimNiveis)
        {
            foreach (DataObjectRow row in zimTurmas)
            {

                if (!_isRunning)
                    break;
                try
                {

                    List<PupilClass> pupilClassess = new List<PupilClass>();
                    if (!_breakPupilClassesByDaysOfWeek)
                    {
                        pupilClassess = PupilClass.SelectPupilClassByIntelliReserved(row["codigo"].ToString());
                        if (pupilClassess.Count > 0)
                        {
                            _messageObserver.SendMessage(string.Format("Ignorando turma de {0}", row["codigo"]));
                            continue;
                        }
                        else
                        {
                            _messageObserver.SendMessage("ELSE   if (pupilClassess.Count > 0) ");
                        }
                    }
                    else
                    {

                        // With splitting on, stored keys carry a suffix from
                        // GetPosfixPupilClassIntelliReserved, so the plain code and each suffix
                        // form are tried. Any hit skips the whole turma.
                        pupilClassess = PupilClass.SelectPupilClassByIntelliReserved(row["codigo"].ToString());
                        if (pupilClassess.Count > 0)
                        {
                            _messageObserver.SendMessage(string.Format("Ignorando turma de {0}", row["codigo"]));
                            continue;
                        }
                        pupilClassess = PupilClass.SelectPupilClassByIntelliReserved(row["codigo"].ToString() + " TQ");
                        if (pupilClassess.Count > 0)
                        {
                            _messageObserver.SendMessage(string.Format("Ignorando turma de {0}", row["codigo"]));
                            continue;
                        }
                        pupilClassess = PupilClass.SelectPupilClassByIntelliReserved(row["codigo"].ToString() + " SQS");
                        if (pupilClassess.Count > 0)
                        {
                            _messageObserver.SendMessage(string.Format("Ignorando turma de {0}", row["codigo"]));
                            continue;
                        }

                        pupilClassess = PupilClass.SelectPupilClassByIntelliReserved(row["codigo"].ToString() + " S");
                        if (pupilClassess.Count > 0)
                        {
                            _messageObserver.SendMessage(string.Format("Ignorando turma de {0}", row["codigo"]));
                            continue;
                        }
                    }
                    _messageObserver.SendMessage("if (pupilClassess.Count <= 0)");
                    // Always true here, since every path that found classes has already continued.
                    if (pupilClassess.Count <= 0)
                    {


                        PupilClass pupilClass = new PupilClass();
                        _messageObserver.SendMessage("var pupilClass = new PupilClass();");
                        // Times come as HHMM digits and may lack the leading zero. "830" becomes
                        // "0830", and after the colon is inserted at position 2 below, "08:30".
                        if (row["hora_ini"].ToString().Length == 3)
                        {
                            row["hora_ini"] = row["hora_ini"].ToString().Insert(0, "0");
                        }
                        if (row["hora_fim"].ToString().Length == 3)
                        {
                            row["hora_fim"] = row["hora_fim"].ToString().Insert(0, "0");
                        }


                        // The teacher is found by the source professor code plus TEACHER_ADD_CODE,
                        // so teachers must be imported first for TeacherId to point at them.
                        Employee employee = Employee.GetByCode(Convert.ToInt64(row["professor"]) + TEACHER_ADD_CODE);

                        _messageObserver.SendMessage("COD1");
                        // A modalidade for which GetActivity returns null gives a null activity.
                        // Reading activity.Id below then throws, and the catch skips this turma.
                        Activity activity = GetActivity(row["modalidade"], zimModalidades, zimModalidadesGrupos);

                        // A sala code with no match gives an empty description, which is then
                        // looked up and, if absent, inserted like any other room name.
                        string sala = GetRoomDescription(row["sala"], zimSalas);
                        Room room = Room.GetByDescription(sala);
                        _messageObserver.SendMessage("COD2");
                        if (room.Id <= 0)
                        {
                            room.Description = DataObject.GetStringDefaultFormat(sala);
                            room.Insert();
                            _messageObserver.SendMessage("COD3");
                        }


                        string nivel = GetLevelDescription(row["nivel"], zimNiveis);
                        ClassLevel level = ClassLevel.GetByDescription(nivel);

                        _messageObserver.SendMessage("COD4");
                        if (level.Id <= 0)
                        {
                            level.Description = DataObject.GetStringDefaultFormat(nivel);
                            level.Insert();
                        }

                        _messageObserver.SendMessage("COD5");
                        string intellireserved = row["codigo"].ToString();
                        pupilClass.ActivityId = activity.Id;
                        pupilClass.TeacherId = employee.Id;
                        pupilClass.InitialTimetable = DataConvert.ToDateTime(row["hora_ini"].ToString().Insert(2, ":"));
                        pupilClass.FinalTimetable = DataConvert.ToDateTime(row["hora_fim"].ToString().Insert(2, ":"));
                        pupilClass.RoomId = room.Id;
                        pupilClass.LevelId = level.Id;
                        pupilClass.Vacancies = DataConvert.ToInt16(row["qtde"], 0);
						// Every imported class gets 4 replacement vacancies and ExtraClassStatus
						// 1.
						pupilClass.ReplacementVacancies = 4;
						pupilClass.ExtraClassStatus =1;

                        _messageObserver.SendMessage("COD6");

                        // Activities whose name contains "muscu", in any case, are imported
                        // disabled. All others are imported enabled.
                        if (activity.Name.ToLower().IndexOf("muscu") >= 0)
                        {
                            pupilClass.Status = Constants.Status.Disable;
                        }
                        else
                        {
                            pupilClass.Status = Constants.Status.Enable;
                        }

                        // ids maps a day suffix to the Id of the first class inserted with it, and
                        // that Id becomes the Code of every later day with the same suffix. With X
                        // on days 1, 3 and 5, and inserts given Ids 40, 41 and 42, all three get
                        // Code "40" and IntelliReserved "<code> SQS".
                        Dictionary<string, long> ids = new Dictionary<string, long>();
                        _messageObserver.SendMessage("COD7");
                        for (int i = 0; i < 7; i++)
                        {
                            if (row["dias_semana"].ToString().ElementAt(i).ToString().Equals("X"))
                            {
                                // IntelliReserved is reset from the plain code for each day, so
                                // suffixes do not pile up across days.
                                pupilClass.IntelliReserved = intellireserved;
                                if (_breakPupilClassesByDaysOfWeek)
                                    pupilClass.IntelliReserved += GetPosfixPupilClassIntelliReserved(i);
                                 
                                pupilClass.DayOfWeek = i;

                                pupilClass.Insert();

                                if (!ids.ContainsKey(GetPosfixPupilClassIntelliReserved(i)))
                                {
                                    ids.Add(GetPosfixPupilClassIntelliReserved((i)), pupilClass.Id );
                                    pupilClass.Code = ids[GetPosfixPupilClassIntelliReserved(i)].ToString();
                                }
                                else
                                {
                                    pupilClass.Code = ids[GetPosfixPupilClassIntelliReserved(i)].ToString();
                                }

                                // Update writes the Code, which is only known after the first
                                // Insert for that suffix.
                                pupilClass.Update();
                            }
                        }

                        _messageObserver.SendMessage(string.Format("Importanto turma de {0} Horário: {1}", activity.Name, pupilClass.InitialTimetable.ToString("HH:mm")));
                    }
                }
                catch(Exception ex)
                {
                    ex.ToString() ;
                }
            }
        }

        /// <summary>
        /// Suffix for a day index: 1, 3 and 5 give " SQS"; 2 and 4 give " TQ"; 0, 6 and any other
        /// value give an empty string, so those days keep the plain code. ImportPupilClass and
        /// ImportRelPupilClass both build keys with it.
        /// </summary>
        private string GetPosfixPupilClassIntelliReserved(int i)
        {
            switch (i)
            {
                case (1):
                case (3):
				case (5):
                    return " SQS";
                case (2):
                case (4):
				
                    return " TQ";
                default:
                    return string.Empty;
            }

        }

        
        /// <summary>
        /// Matches the trimmed coditemtbl of the room rows against the code's text and returns the
        /// first match's description. The code itself is not trimmed, so a code with spaces finds
        /// nothing and gives an empty string.
        /// </summary>
        private string GetRoomDescription(object salaCodigo, List<DataObjectRow> zimSalas)
        {
            List<DataObjectRow> salas = zimSalas.Where(item => item["coditemtbl"].ToString().Trim() == salaCodigo.ToString()).ToList();
            if (salas.Count > 0)
                return salas[0]["descricao"].ToString();
            else
                return string.Empty;
        }

        /// <summary>
        /// Same lookup as GetRoomDescription, run over the level rows.
        /// </summary>
        private string GetLevelDescription(object salaCodigo, List<DataObjectRow> zimNiveis)
        {
            List<DataObjectRow> salas = zimNiveis.Where(item => item["coditemtbl"].ToString().Trim() == salaCodigo.ToString()).ToList();
            if (salas.Count > 0)
                return salas[0]["descricao"].ToString();
            else
                return string.Empty;
        }


        /// <summary>
        /// Maps a modality code to an Activity. Returns null when the code is not found, or when
        /// the uppercased description contains a fee or service word such as TAXA or MATRICULA.
        /// Otherwise it strips count, period, promo and filler words, collapses spaces and expands
        /// HIDRO and NAT. It then returns the Activity with that name, inserting one when none
        /// exists. "NATACAO 2X SEMANA" becomes "NATACAO", and "HIDRO 3X" becomes "HIDROGINÁSTICA".
        /// </summary>
        private Activity GetActivity(object modalidadeCodigo, List<DataObjectRow> zimModalidades, List<DataObjectRow> zimModalidadesGrupos)
        {

            try
            {
                var modalidades = zimModalidades.Where(item => item["codigo"].ToString() == modalidadeCodigo.ToString()).ToList();
                Activity activity = null;
                if (modalidades.Count > 0)
                {
                    var modalidadeDescricao = modalidades[0]["descricao"].ToString().ToUpper();

                    // Several keywords need a following space, so TAXA at the very end of a
                    // description does not match. MATRICULA and the other keywords without a space
                    // match anywhere.
                    if (modalidadeDescricao.IndexOf("TAXA ") > -1
                        || modalidadeDescricao.IndexOf("MAT ") > -1
                        || modalidadeDescricao.IndexOf("TX ") > -1
                        || modalidadeDescricao.IndexOf("ARMARIO ") > -1
                        || modalidadeDescricao.IndexOf("CONSULTA ") > -1
                        || modalidadeDescricao.IndexOf("EXAME ") > -1
                        || modalidadeDescricao.IndexOf("MATRICULA") > -1
                        || modalidadeDescricao.IndexOf("MATRÍCULA") > -1
                        || modalidadeDescricao.IndexOf("AVULSA") > -1
                        || modalidadeDescricao.IndexOf("MONTAGEM") > -1
                        || modalidadeDescricao.IndexOf("AVALIACAO") > -1
                        || modalidadeDescricao.IndexOf("AVALIAÇÃO") > -1
                        || modalidadeDescricao.IndexOf("MEDICO") > -1
                        || modalidadeDescricao.IndexOf("MÉDICO") > -1
                        || modalidadeDescricao.IndexOf("NUTRICIONISTA") > -1
                        || modalidadeDescricao.IndexOf("SECOS") > -1
                        || modalidadeDescricao.IndexOf("MOLHADOS") > -1
                        || modalidadeDescricao.IndexOf("SESSÃO") > -1
                        || modalidadeDescricao.IndexOf("EX.") > -1
                        || modalidadeDescricao.IndexOf("MATRÍCULA ") > -1
                        
                        )
                    {
                        
                        return null;
                    }

                    // "3 IDADE" is rewritten first so that the " 3 " removal below does not strip
                    // the 3 from it.
                    modalidadeDescricao = modalidadeDescricao. Replace("3 IDADE", "3º IDADE");
                    // Order matters: " TRIMESTRAL" goes before " TRIM", and " SEMESTRAL" before "
                    // SEM", or the shorter stem would leave "ESTRAL" or "ESTRE" behind. Stems also
                    // hit the start of longer words, so " SEM" or " X" cut the beginning off any
                    // word that starts with them.
                    modalidadeDescricao = modalidadeDescricao
                         .Replace("SEMANA", " ")
                        .Replace(" TRIMESTRAL", " ")
                        .Replace(" TRIMESTRE", " ")
                        .Replace (" TRIM", " ")
                        .Replace(" SEMESTRAL", " ")
                        .Replace (" SEMESTRE", " ")
                        .Replace(" SEM", " ")
                        .Replace(" ANO", " ")
                        .Replace(" ANUAL", " ")
                        .Replace(" 1X", " ")
                        .Replace(" 2X", " ")
                        .Replace(" 3X", " ")
                        .Replace(" 4X", " ")
                        .Replace(" 5X", " ")
                        .Replace(" 6X", " ")
                        .Replace(" 7X", " ")

                        .Replace(" 1 ", " ")
                        .Replace(" 2 ", " ")
                        .Replace(" 3 ", " ")
                        .Replace(" 4 ", " ")
                        .Replace(" 5 ", " ")
                        .Replace(" 6 ", " ")

                        .Replace(" X", " ")
                        .Replace(" MEIA HORA", " ")
                        .Replace(" MEIA HR", " ")
                        .Replace(" MEIA-HORA", " ")
                        .Replace("PROMOCIONAL", " ")
                        .Replace("PROMOC", " ")
                       .Replace("ACOMPANHAMENTO", " ")
                        .Replace( " POR"," ")
                        .Replace( "LIGHT", " ");
                        
                    
                    // The replacements leave runs of spaces. This loop shrinks them to single
                    // spaces before the exact-name checks below.
                    while (modalidadeDescricao.IndexOf("  ") > -1)
                    {
                        modalidadeDescricao = modalidadeDescricao.Replace("  ", " ");
                    }

                    modalidadeDescricao = modalidadeDescricao.Trim();
                    if (modalidadeDescricao == "HIDRO")
                    {
                        modalidadeDescricao = "HIDROGINÁSTICA";
                    }
                    
                    if (modalidadeDescricao =="NAT")
                    {
                        modalidadeDescricao ="NATAÇÃO";
                      }
                    
                    // Lookup uses the normalised uppercase name. A new Activity is inserted only
                    // when the lookup gives no Id.
                    activity = Activity.GetByName(modalidadeDescricao);
                    if (activity.Id > 0)
                        return activity;

                    activity = new Activity();

                    activity.Name = DataObject.GetStringDefaultFormat(modalidadeDescricao);
                    activity.Insert();
                    return activity;

                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return null;
        }


        /// <summary>
        /// Maps a modality through the modality group table. A description containing TAXA, TX or
        /// ARMARIO is first looked up by name as it stands. Otherwise, when the modality's
        /// GRUPO_MOD matches a group row, a description of more than one word maps to an activity
        /// named after the group. A single word always inserts a new activity of its own name.
        /// Without a matching group, the description names a new inserted activity. Returns null
        /// only when the code is not found.
        /// </summary>
        private Activity GetActivityByGroup(object modalidadeCodigo, List<DataObjectRow> zimModalidades, List<DataObjectRow> zimModalidadesGrupos)
        {
            List<DataObjectRow> modalidades = zimModalidades.Where(item => item["codigo"].ToString() == modalidadeCodigo.ToString()).ToList();
            Activity activity = null;
            if (modalidades.Count > 0)
            {
                var modalidadeDescricao = modalidades[0]["descricao"].ToString();

                if (modalidadeDescricao.IndexOf("TAXA") > -1
                    || modalidadeDescricao.IndexOf("TX") > -1
                    || modalidadeDescricao.IndexOf("ARMARIO") > -1
                    || modalidadeDescricao.IndexOf("TAXA") > -1
                    )
                {
                    activity = Activity.GetByName(modalidadeDescricao);
                }

                if (activity != null)
                    return activity;

                var zimModalidadesGrupoSelect = zimModalidadesGrupos.Where(item => item["coditemtbl"].ToString().Trim() == modalidades[0]["GRUPO_MOD"].ToString().Trim()).ToList();
                if (zimModalidadesGrupoSelect.Count > 0)
                {

                    if (modalidadeDescricao.Trim().Split(' ').Length > 1)
                    {
                        activity = Activity.GetByName(zimModalidadesGrupoSelect[0]["descricao"].ToString());
                        if (activity == null)
                        {
                            activity = new Activity();
                            activity.Name = DataObject.GetStringDefaultFormat(zimModalidadesGrupoSelect[0]["descricao"].ToString());
                            activity.Insert();
                        }
                        
                        
                    }
                    else
                    {
                        activity = new Activity();
                        activity.Name =DataObject.GetStringDefaultFormat (modalidadeDescricao);
                        activity.Insert();
                    }


                }
                else
                {
                    activity = new Activity();
                    activity.Name = DataObject.GetStringDefaultFormat(modalidadeDescricao);
                    activity.Insert();
                }

                return activity;
            }
            return null;
        }


        /// <summary>
        /// Creates a Person and a Pupil for each source pupil whose code is not yet used. Existing
        /// pupils are only reported, not updated, so a rerun just adds new codes. The name joins
        /// nome and sobrenome, address data comes from a CEP lookup, and the photo comes from a
        /// file named by the padded code.
        /// </summary>
        private void ImportPupil(List<DataObjectRow> pupilRows)
        {
            

            long code;
            Pupil pupil;
            Person person;
            Image picture;
            foreach (DataObjectRow row in pupilRows)
            {
                if (!_isRunning)
                    break;
                code = Convert.ToInt64(row["codigo"]) + PUPIL_ADD_CODE;
                pupil = new Pupil();
                person = Person.SelectByCode(Convert.ToInt64(row["codigo"]) + PUPIL_ADD_CODE);
                pupil = Pupil.GetByPersonId(person.Id);
                if (person.Id > 0)
                {
                    _messageObserver.SendMessage(string.Format("Ignorando aluno {0} {1}", person.Code, person.Name));
                }
                else
                {


                    pupil.Status = Constants.PupilStatus.Normal;
                    person.Name = row["nome"].ToString() + " " + row["sobrenome"].ToString();
                    person.Code = code;
                    person.Gender = row["sexo"].ToString().Trim().ToUpper();
                    person.Address = row["endereco"].ToString().Trim();
                    try
                    {
                        // A birth date that cannot be converted leaves BirthDate as the new Person
                        // had it.
                        person.BirthDate = Convert.ToDateTime(row["nascimento"]);
                    }
                    catch
                    {
                    }
                    person.Latitude = null;
                    person.Longitude = null;
                    person.Cep = row["cep"].ToString().Trim();
                    picture = null;
                    // The photo load sits inside this try, so a failed CEP lookup also leaves the
                    // pupil without a picture.
                    try
                    {
                        ControlsLib.ZipCode.ZipCodeFinder finder = new ControlsLib.ZipCode.ZipCodeFinder();
                        finder.ZipCode = person.Cep;
                        finder.LoadByZipCode();

                        person.City = finder.City;
                        person.State = finder.Uf;
                        // Districts are matched by the finder's description and inserted when
                        // missing, so people in the same district share one row.
                        District district = District.GetDistrictFromDescription(finder.District);
                        if (district.Id <= 0)
                        {
                            district.Description = finder.District;
                            district.Insert();

                        }
                        person.DistrictId = district.Id;


                        try
                        {

                            // {0:d8} pads the raw source code to eight digits, so code 123 reads
                            // the file 00000123.jpg.
                            string filename = string.Format(@"C:\bramevio\FOTOS\alunos\{0:d8}.jpg", Convert.ToInt64(row["codigo"]));
                            if (System.IO.File.Exists(filename))
                            {
                                Image img = Image.FromFile(filename);

                                if (img != null)
                                {
                                    // The image is scaled to exactly 320 by 240, whatever its
                                    // original aspect.
                                    picture = resizeImage(img, new Size(320, 240));
                                }
                            }
                        }
                        catch (Exception exc)
                        { }

                        finder = null;
                    }
                    catch (Exception exc)
                    {

                    }

                    {
                        string[] phones = {  PersonUtil.GetCorrectPhoneNumber(row["telefone1"].ToString().Trim()),
                        PersonUtil.GetCorrectPhoneNumber(row["telefone2"].ToString().Trim()),
                        PersonUtil.GetCorrectPhoneNumber(row["fax"].ToString().Trim())};
                        // The three corrected numbers are sorted in descending string order and
                        // assigned by rank, whichever field they came from. If they were "",
                        // "32221111" and "988887777", CellPhone gets "988887777", Phone "32221111"
                        // and BusinessPhone "".
                        phones = phones.OrderByDescending(x => x).ToArray();
                        person.Phone = phones[1];
                        person.CellPhone = phones[0];
                        person.BusinessPhone = phones[2];

                    }

                    try
                    {
                        // matricula gives the start date. When it cannot be converted, the start
                        // is DateTime.MinValue.
                        person.InitialDate = Convert.ToDateTime(row["matricula"]);
                    }
                    catch
                    {
                        person.InitialDate = DateTime.MinValue;
                    }

                    person.Rg = row["identidade"].ToString().Trim();
                    person.Cpf = row["cpf"].ToString().Trim();
                    person.Mail = row["email"].ToString().Trim();
                    person.Comments = row["observacoes"].ToString().Trim();


                        if (person.Id > 0)
                        {
                            _messageObserver.SendMessage(string.Format("Atualizando aluno {0} {1}", person.Code, person.Name));
                            person.Update();
                        }
                        else
                        {
                            _messageObserver.SendMessage(string.Format("Importando aluno {0} {1}", person.Code, person.Name));
                            person.Insert();
                        }
                        pupil.PersonId = person.Id;

                        if (pupil.Id > 0)
                            pupil.Update();
                        else
                            pupil.Insert();

                        // Called even when no photo was found, in which case picture is null.
                        PersonPicture.SetPicture(person.Id, picture);
                }
            }
        }

        /// <summary>
        /// Returns a new Bitmap drawn from imgToResize at exactly the given size. The source image
        /// is not disposed here.
        /// </summary>
        public static Image resizeImage(Image imgToResize, Size size)
        {
            return new Bitmap(imgToResize, size);
        }
        /// <summary>
        /// Same person import as ImportPupil, but for employees: codes in the EMPLOYEE_ADD_CODE
        /// range, the start date from admissao and photos from the func folder. A new Employee is
        /// then added in office 3, whose row is inserted with a description when it has none.
        /// </summary>
        private void ImportEmployee(List<DataObjectRow> employeeRows)
        {
            Image picture = null;

            foreach (DataObjectRow row in employeeRows)
            {
                if (!_isRunning)
                    break;

                long code = Convert.ToInt64(row["codigo"]) + EMPLOYEE_ADD_CODE;

                Person person = Person.SelectByCode(Convert.ToInt64(row["codigo"]) + EMPLOYEE_ADD_CODE);
                if (person.Id > 0)
                {
                    _messageObserver.SendMessage(string.Format("Ignorando funcionario {0} {1}", person.Code, person.Name));
                }
                else
                {
                    person.InitialDate = DateTime.MinValue;
                    person.Name = row["nome_completo"].ToString();
                    person.Gender = row["sexo"].ToString();
                    person.Address = row["endereco"].ToString();
                    person.Gender = row["sexo"].ToString().Trim().ToUpper();
                    person.Address = row["endereco"].ToString().Trim();

                    try
                    {
                        person.BirthDate = Convert.ToDateTime(row["nascimento"]);
                    }
                    catch
                    {
                    }
                    person.Latitude = null;
                    person.Longitude = null;
                    person.Cep = row["cep"].ToString().Trim();
                    try
                    {
                        ControlsLib.ZipCode.ZipCodeFinder finder = new ControlsLib.ZipCode.ZipCodeFinder();
                        finder.ZipCode = person.Cep;
                        finder.LoadByZipCode();

                        person.City = finder.City;
                        person.State = finder.Uf;
                        District district = District.GetDistrictFromDescription(finder.District);
                        if (district.Id <= 0)
                        {
                            district.Description = finder.District;
                            district.Insert();

                        }
                        person.DistrictId = district.Id;

                        finder = null;
                    }
                    catch (Exception exc)
                    {
                    }

                    // There are only two numbers here, so the larger in string order becomes
                    // CellPhone and the other becomes Phone.
                    string[] phones = {  PersonUtil.GetCorrectPhoneNumber(row["telefone1"].ToString().Trim()),
                        PersonUtil.GetCorrectPhoneNumber(row["telefone2"].ToString().Trim())};

                    phones = phones.OrderByDescending(x => x).ToArray();

                    person.Phone = phones[1];
                    person.CellPhone = phones[0];

                    try
                    {
                        person.InitialDate = Convert.ToDateTime(row["admissao"]);
                    }
                    catch
                    {
                        person.InitialDate = DateTime.MinValue;
                    }


                    person.Rg = row["identidade"].ToString();
                    person.Cpf = row["cpf"].ToString();
                    person.Code = code;

                    picture = null;
                    try
                    {

                        string filename = string.Format(@"C:\bramevio\FOTOS\func\{0:d8}.jpg", Convert.ToInt64(row["codigo"]));
                        if (System.IO.File.Exists(filename))
                        {
                            picture = Image.FromFile(filename);

                            if (picture != null)
                            {
                                // The loaded file image is replaced by its resized copy.
                                picture = resizeImage(picture, new Size(320, 240));
                            }
                        }
                    }
                    catch (Exception exc)
                    { }

                    if (person.Id > 0)
                    {
                        _messageObserver.SendMessage(string.Format("Atualizando funcionário {0} {1}", person.Code, person.Name));
                        person.Update();
                    }
                    else
                    {
                        _messageObserver.SendMessage(string.Format("Importando funcionário {0} {1}", person.Code, person.Name));
                        person.Insert();
                    }

                    PersonPicture.SetPicture(person.Id, picture);



                    // An existing Employee only triggers a person update. The Enable status set
                    // above is written only when a new Employee is inserted.
                    Employee employee = Employee.GetByPersonId(person.Id);
                    employee.Status = Constants.Status.Enable;
                    if (employee.Id > 0)
                    {
                        person.Update();
                    }
                    else
                    {
                        Office office = new Office(3);
                        if (office.Description == string.Empty)
                        {
                            office.Description = "Secretário";
                            office.Insert();
                        }
                        employee.PersonId = person.Id;
                        employee.OfficeId = 3;
                        employee.Insert();
                    }
                }
            }
        }
        
        /// <summary>
        /// Same person import as ImportEmployee, with codes in the VISITOR_ADD_CODE range and
        /// photos from the visit folder. A Visitor row is then linked to the person when none
        /// exists.
        /// </summary>
        private void ImportVisitor(List<DataObjectRow> visitorRows)
        {
          
            foreach (DataObjectRow row in visitorRows)
            {
                if (!_isRunning)
                    break;

                long code = Convert.ToInt64(row["codigo"]) + VISITOR_ADD_CODE;

                Person person = Person.SelectByCode(Convert.ToInt64(row["codigo"]) + VISITOR_ADD_CODE);
                if (person.Id > 0)
                {
                    _messageObserver.SendMessage(string.Format("Ignorando visitante {0} {1}", person.Code, person.Name));
                }
                else
                {
                    person.InitialDate = DateTime.MinValue;
                    person.Name = row["nome_completo"].ToString();
                    person.Gender = row["sexo"].ToString();
                    person.Address = row["endereco"].ToString();
                    person.Gender = row["sexo"].ToString().Trim().ToUpper();
                    person.Address = row["endereco"].ToString().Trim();
                    try
                    {
                        person.BirthDate = Convert.ToDateTime(row["nascimento"]);
                    }
                    catch
                    {
                    }
                    person.Latitude = null;
                    person.Longitude = null;
                    person.Cep = row["cep"].ToString().Trim();
                    try
                    {
                        ControlsLib.ZipCode.ZipCodeFinder finder = new ControlsLib.ZipCode.ZipCodeFinder();
                        finder.ZipCode = person.Cep;
                        finder.LoadByZipCode();

                        person.City = finder.City;
                        person.State = finder.Uf;
                        District district = District.GetDistrictFromDescription(finder.District);
                        if (district.Id <= 0)
                        {
                            district.Description = finder.District;
                            district.Insert();

                        }
                        person.DistrictId = district.Id;

                        finder = null;
                    }
                    catch (Exception exc)
                    {
                    }

                    string[] phones = {  PersonUtil.GetCorrectPhoneNumber(row["telefone1"].ToString().Trim()),
                        PersonUtil.GetCorrectPhoneNumber(row["telefone2"].ToString().Trim())};

                    phones = phones.OrderByDescending(x => x).ToArray();

                    person.Phone = phones[1];
                    person.CellPhone = phones[0];

                    try
                    {
                        person.InitialDate = Convert.ToDateTime(row["admissao"]);
                    }
                    catch
                    {
                        person.InitialDate = DateTime.MinValue;
                    }


                    person.Rg = row["identidade"].ToString();
                    person.Cpf = row["cpf"].ToString();
                    person.Code = code;

                    Image picture = null;
                    try
                    {

                        string filename = string.Format(@"C:\bramevio\FOTOS\visit\{0:d8}.jpg", Convert.ToInt64(row["codigo"]));

                        if (System.IO.File.Exists(filename))
                        {
                            Image img = Image.FromFile(filename);

                            if (img != null)
                            {
                                picture = resizeImage(img, new Size(320, 240));
                            }
                        }
                    }
                    catch (Exception exc)
                    { }
                    if (person.Id > 0)
                    {
                        _messageObserver.SendMessage(string.Format("Atualizando funcionário {0} {1}", person.Code, person.Name));
                        person.Update();
                    }
                    else
                    {
                        _messageObserver.SendMessage(string.Format("Importando funcionário {0} {1}", person.Code, person.Name));
                        person.Insert();
                    }

                    PersonPicture.SetPicture(person.Id, picture);



                    Visitor visitor = Visitor.GetByPersonId(person.Id);
                    if (visitor.Id > 0)
                    {
                        person.Update();
                    }
                    else
                    {
                        visitor.PersonId = person.Id;
                        visitor.Insert();
                    }
                }
            }
        }

        /// <summary>
        /// Person import for teachers, with codes in the TEACHER_ADD_CODE range and email also
        /// stored. An enabled Employee in office 1 is then inserted when none exists.
        /// ImportPupilClass relies on these Employee rows to set each class's teacher.
        /// </summary>
        private void ImportTeacher(List<DataObjectRow> teacherRows)
        {
         
            foreach (DataObjectRow  row in teacherRows)
            {
                if (!_isRunning)
                    break;

                long code = Convert.ToInt64(row["codigo"]) + TEACHER_ADD_CODE;

                Person person= Person.SelectByCode(Convert.ToInt64(row["codigo"]) + TEACHER_ADD_CODE);
                if (person.Id > 0)
                {
                    _messageObserver.SendMessage(string.Format("Ignorando Professor {0} {1}", person.Code, person.Name));
                }
                else
                {
                person.InitialDate = DateTime.MinValue;
                person.Name = row["nome_completo"].ToString();
                person.Gender = row["sexo"].ToString().Trim().ToUpper();
                person.Address = row["endereco"].ToString().Trim();
                try
                {
                    person.BirthDate = Convert.ToDateTime(row["nascimento"]);
                }
                catch
                {
                }
                person.Latitude = null;
                person.Longitude = null;
                person.Cep = row["cep"].ToString().Trim();
                try
                {
                    ControlsLib.ZipCode.ZipCodeFinder finder = new ControlsLib.ZipCode.ZipCodeFinder();
                    finder.ZipCode = person.Cep;
                    finder.LoadByZipCode();
                    
                    person.City = finder.City;
                    person.State = finder.Uf;
                    District district = District.GetDistrictFromDescription(finder.District);
                    if (district.Id <= 0)
                    {
                        district.Description = finder.District;
                        district.Insert();

                    }
                    person.DistrictId = district.Id;

                finder = null;
                }
                catch (Exception exc)
                {
                }

                    string[] phones = {  PersonUtil.GetCorrectPhoneNumber(row["telefone1"].ToString().Trim()),
                        PersonUtil.GetCorrectPhoneNumber(row["telefone2"].ToString().Trim()) };

                    phones = phones.OrderByDescending(x => x).ToArray();

                    person.Phone = phones[1];
                    person.CellPhone = phones[0];

                    try
                {
                    person.InitialDate = Convert.ToDateTime(row["admissao"]);
                }
                catch
                {
                    person.InitialDate = DateTime.MinValue;
                }

              
                person.Rg = row["identidade"].ToString();
                person.Cpf = row["cpf"].ToString();
                person.Mail = row["email"].ToString();
                person.Code = code;

                Image picture = null;
                try
                {

                        string filename = string.Format(@"C:\bramevio\FOTOS\prof\{0:d8}.jpg", Convert.ToInt64(row["codigo"]));
                        
                        if (System.IO.File.Exists(filename))
                        {
                            Image img = Image.FromFile(filename);

                            if (img != null)
                            {
                                picture = resizeImage(img, new Size(320, 240));
                            }
                        }
                }
                catch(Exception exc)
                { }

                        if (person.Id > 0)
                        {
                            _messageObserver.SendMessage(string.Format("Atualizando professor {0} {1}", person.Code, person.Name));
                            person.Update();
                        }
                        else
                        {
                            _messageObserver.SendMessage(string.Format("Importando professor {0} {1}", person.Code, person.Name));
                            person.Insert();
                        }

                        PersonPicture.SetPicture(person.Id, picture);



                    Employee employee = Employee.GetByPersonId(person.Id);
                    employee.Status = Constants.Status.Enable;
                    if (employee.Id > 0)
                    {
                        person.Update();
                    }
                    else
                    {
                        employee.PersonId = person.Id;
                        employee.OfficeId = 1;
                        employee.Insert();
                    }
                }
            }
           
            }
        

        /// <summary>
        /// Only clears the flags. The step in progress ends at its next row check, and Sincronize
        /// skips every later step, then clears the flag and raises OnFinish as usual. A database
        /// call already under way is not interrupted.
        /// </summary>
        public void Stop()
        {
            _isRunning = false;
            if (_messageObserver != null)
                _messageObserver.IsRunning = false;
        }
    }
}
