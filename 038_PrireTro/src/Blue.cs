/*
 * Imports a gym's records from a folder of Paradox tables, and from a biometrica.mdb Access file
 * when one is present, into the application's own data objects. The folder and the sections to run
 * come from a ConfigForm. Sincronize reads each source table with ReadParadoxTable, turns the
 * records into DataObjectRow dictionaries with ConvertToDataObjectRow, and then calls one Import
 * method per enabled section in a fixed order. The order matters because later sections look up
 * what earlier ones created: persons by code, activities and classes by their source code stored
 * in IntelliReserved, products by plan code, and exercises by name. Every loop checks the shared
 * _isRunning flag, which Stop clears to end the run at the next row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using ParadoxReader;

using TalnoZa.Patterns;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;

using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System.Text.RegularExpressions;
using System.Threading;

namespace PrireTro
{
    /// <summary>
    /// Implements IImporterInterface through Sincronize, Stop and the ConfigForm property. One
    /// instance holds the run flag, the observer and the form for a whole run, so Stop on the same
    /// instance can halt a running Sincronize.
    /// </summary>
    public class Blue:SingletonPattern<Blue> ,IImporterInterface
    {
       
        /// <summary>
        /// Source folder holding the .db tables, the photo files and biometrica.mdb. Sincronize
        /// overwrites it from _config.BlueFolder at the start of every run. The photo loader and
        /// the table-scanning helpers read it.
        /// </summary>
        private String _blueFolder = @"i:\blue";
        
        /// <summary>
        /// Set to true at the start of Sincronize and back to false at its end or by Stop. It makes
        /// a second Sincronize call return at once while a run is active. Each import loop checks
        /// it before every row and each section checks it before starting, so clearing it ends the
        /// work at the next row and skips the remaining sections.
        /// </summary>
        private bool _isRunning = false;

        /// <summary>
        /// Offsets added to a source code to form a person or employee Code. Teachers get 200000
        /// added, so source teacher 15 becomes code 200015. Pupils keep their registration number
        /// unchanged (offset 0), which keeps teacher and pupil codes apart.
        /// </summary>
        private long TEACHER_ADD_CODE = 200000;
        private long EMPLOYEE_ADD_CODE = 300000;
        private long PUPIL_ADD_CODE = 0;
        private long VISITOR_ADD_CODE = 300000;
		
		/// <summary>
		/// Receives progress text and the IsRunning state. Sincronize sets it, and Stop uses it as
		/// well, checking it for null in case no run has started yet.
		/// </summary>
		private Caldazo.Academy.Lib.Util.IMessageObserver _messageObserver;
        /// <summary>
        /// When true, the pupil and teacher imports leave persons already found by code unchanged
        /// and only report them as ignored; new persons are still inserted.
        /// </summary>
        public Boolean _ignore = false;

        /// <summary>
        /// Supplies the source folder and the per-section flags that Sincronize reads; it is also
        /// returned by the ConfigForm property.
        /// </summary>
        private ConfigForm _config = new ConfigForm();



        /// <summary>
        /// Método principal do importador
        /// </summary>
        /// <param name="messageObserver">Instância do componente que ira receber as mensagens sobre o processo de importação</param>
		public void Sincronize(IMessageObserver messageObserver)
        {
            // The observer is stored before the running check, so even a call that returns early
            // replaces the observer that Stop and the running loops report to.
            _messageObserver = messageObserver;
            if (_isRunning) return;

            _isRunning = true;
            messageObserver.IsRunning = true;
            _messageObserver = messageObserver;
            // The folder is read from the form on every run, so a folder changed in the form
            // applies to the next run.
            _blueFolder = _config.BlueFolder;

            
            // Tables needed by more than one section, or used only as lookups, are read and
            // converted once here, whatever sections are enabled. A missing table file gives an
            // empty list, not an error.
            List<ParadoxRecord> paradoxModalidades = ReadParadoxTable(_blueFolder, "Modalidades");
            List<DataObjectRow> blueModalidades = ConvertToDataObjectRow(paradoxModalidades, messageObserver);

            List<ParadoxRecord> paradoxPlanos = ReadParadoxTable(_blueFolder, "Planos");
            List<DataObjectRow> bluePlanos = ConvertToDataObjectRow(paradoxPlanos, messageObserver);

            List<ParadoxRecord> paradoxGruposMusculares = ReadParadoxTable(_blueFolder, "prescrygrupomuscular");
            List<DataObjectRow> blueGruposMusculares = ConvertToDataObjectRow(paradoxGruposMusculares, messageObserver);

            List<ParadoxRecord> paradoxExercicios = ReadParadoxTable(_blueFolder, "prescryexercicio");
            List<DataObjectRow> blueExercicios = ConvertToDataObjectRow(paradoxExercicios, messageObserver);

            List<ParadoxRecord> paradoxRelExerciciosGruposMusculares = ReadParadoxTable(_blueFolder, "prescrygrupoexercicio");
            List<DataObjectRow> blueRelExerciciosGruposMusculares = ConvertToDataObjectRow(paradoxRelExerciciosGruposMusculares, messageObserver);

            List<ParadoxRecord> paradoxLocais = ReadParadoxTable(_blueFolder, "prescryprograma");
            List<DataObjectRow> blueLocais = ConvertToDataObjectRow(paradoxLocais, messageObserver);

            List<ParadoxRecord> paradoxSaldoPontos = ReadParadoxTable(_blueFolder, "saldopontos");

            List<ParadoxRecord> paradoxIsentos = ReadParadoxTable(_blueFolder, "isentos");
            List<DataObjectRow> blueIsentos = ConvertToDataObjectRow(paradoxIsentos, messageObserver);

            ConvertToDataObjectRow(paradoxIsentos, messageObserver).Where(item => DataConvert.ToString(item["motivo"], "").ToUpper().Contains("")).ToLookup(item => item["Aluno"]).Count();


            // Optional biometric database. The path is built by plain concatenation, so BlueFolder
            // is expected without a trailing backslash.
            String biometricPath = _config.BlueFolder +  "\\biometrica.mdb";
            if (System.IO.File.Exists(biometricPath))
            {
                IntelliConnection.ClearAllConnection();
                String connectionString = String.Format("Provider=microsoft.jet.oledb.4.0;Data Source={0};Jet OLEDB:Database Password=YOUR_DB_PASSWORD;",biometricPath);

                 
                // The data layer factory is pointed at the Access file for this single select. The
                // lines below then restore the main database settings, defaulting to localhost and
                // the standard install path when no path is set, and reinitialize that database so
                // later Person and Pupil queries go there again.
                Bridevan.Biblioteca.DatabaseLib.Factories.FactoryManager.Instance.InstallFactory (connectionString);
                List<DataObjectRow> blueBiometrica = DataObjectRow.Select("select * from tblbiometrica");

                if (AllThingsManager.Instance.DatabasePath == string.Empty)
                {
                    AllThingsManager.Instance.DatabaseHost = "localhost";
                    AllThingsManager.Instance.DatabasePath = "C:\\Program Files\\Caldazo\\IntelliBody\\";
                }
                IntelliConnection.ClearAllConnection();
                AllThingsManager.Instance.InitializeRemoteDatabase();

            }

            //Importação dos alunos e ex alunos
            if (_config.Pupils &&  _isRunning)
            {
                _messageObserver.SendMessage("Preparando dados");
                List<ParadoxRecord> paradoxAlunos = ReadParadoxTable(_blueFolder, "alunos");
                List<DataObjectRow> blueAlunos = ConvertToDataObjectRow(paradoxAlunos, messageObserver);

                List<ParadoxRecord> paradoxComplemento = ReadParadoxTable(_blueFolder, "mensa");
                List<DataObjectRow> blueComplemento = ConvertToDataObjectRow(paradoxComplemento, messageObserver);

                List<ParadoxRecord> paradoxAlunosEx = ReadParadoxTable(_blueFolder, "xalunos");
                List<DataObjectRow> blueAlunosEx = ConvertToDataObjectRow(paradoxAlunosEx, messageObserver);

                List<ParadoxRecord> paradoxAlunoFoto = ReadParadoxTable(_blueFolder, "AlunoFoto");
                List<DataObjectRow> blueAlunoFoto = ConvertToDataObjectRow(paradoxAlunoFoto, messageObserver);


                _messageObserver.SendMessage("Importando Alunos");
                ImportPupilsFromBlue(blueAlunos,blueAlunoFoto,blueComplemento);

                _messageObserver.SendMessage("Importando Ex Alunos");
                ImportPupilsFromBlue(blueAlunosEx, blueAlunoFoto, blueComplemento, true);
            }

            //Importação dos pontos de fidelidade
            if (_config.Loyalty &&  _isRunning)
            {
                _messageObserver.SendMessage("Preparando Pontos Fidelidade");
                List<DataObjectRow> bluePontos = ConvertToDataObjectRow(paradoxSaldoPontos, messageObserver);

                _messageObserver.SendMessage("Importando Pontos Fidelidade");
                ImportLoyaltyFromblue(bluePontos);
                
            }

            //Importação dos professores
            if (_config.Teachers &&  _isRunning)
            {
                List<ParadoxRecord> paradoxProfessor = ReadParadoxTable(_blueFolder, "Professor");
                List<DataObjectRow> blueProfessor = ConvertToDataObjectRow(paradoxProfessor, messageObserver);
                _messageObserver.SendMessage("Importando Professores");
                ImportTeachersFromblue(blueProfessor);
             }

            //Importação de profissões
            if (_config.Occupations &&  _isRunning)
            {
                _messageObserver.SendMessage("Preparando dados");
                List<ParadoxRecord> paradoxProfissoes = ReadParadoxTable(_blueFolder, "Profis");
                List<DataObjectRow> blueProfissoes = ConvertToDataObjectRow(paradoxProfissoes, messageObserver);
                _messageObserver.SendMessage("Importando Profissões");
                ImportOccupationsFromBlue(paradoxProfissoes);
            }
            //Importação das modalidades
            if (_config.Activities &&  _isRunning)
            {
                _messageObserver.SendMessage("Importando Atividades");
                ImportActivitiesFromBlue(blueModalidades);
            }

            //Importação das turmas
            if (_config.PupilClasses &&  _isRunning)
            {
                _messageObserver.SendMessage("Preparando dados");
                List<ParadoxRecord> paradoxHorarios = ReadParadoxTable(_blueFolder, "Horario");
                List<DataObjectRow> blueHorarios = ConvertToDataObjectRow(paradoxHorarios,messageObserver);
                _messageObserver.SendMessage("Importando Turmas");
                ImportPupilClassesFromBlue(blueHorarios, blueModalidades);
            }

            //ENSALAMENTO
            if (_config.RelPupilclasses &&  _isRunning)
            {
                List<ParadoxRecord> paradoxTurmaAluno = ReadParadoxTable(_blueFolder, "TurmAluno");
                List<DataObjectRow> blueTurmaAluno = ConvertToDataObjectRow(paradoxTurmaAluno, messageObserver);
                _messageObserver.SendMessage("Importando Ensalamentos");
                ImportRelPupilClassesFromBlue(paradoxTurmaAluno);
            }

            //Produtos e Serviços
            if (_config.Products && _isRunning)
            {
                _messageObserver.SendMessage("Preparando dados");
                List<ParadoxRecord> paradoxPlanosEmv = ReadParadoxTable(_blueFolder, "PlanosEnv");
                List<DataObjectRow> blueplanosEmv = ConvertToDataObjectRow(paradoxPlanosEmv, messageObserver);
                _messageObserver.SendMessage("Importando Produtos e serviços");
                ImportProducts(bluePlanos, blueplanosEmv, blueModalidades);
            }

            // Runs after products and enrollments and before payments, handing the observer to
            // PupilUtil.
            if (_config.MakePlans && _isRunning)
            {
                _messageObserver.SendMessage("Restaurando planos apartir da analise dos dados");
                PupilUtil.PupilsSchemeItemAjustmentByEnrolls(messageObserver);
            }

            //Movimentacoes
            if (_config.Payments &&  _isRunning)
            {
                List<ParadoxRecord> paradoxAlunosPlanMes = ReadParadoxTable(_blueFolder, "PlanMes");
                List<DataObjectRow> blueplanmes = ConvertToDataObjectRow(paradoxAlunosPlanMes, messageObserver);
                _messageObserver.SendMessage("Importando Pagamentos");
                ImportIncomes(blueplanmes, bluePlanos,blueIsentos);
            }

            // Exemptions only raise the due date of plans pupils already have, so running them
            // after payments lets them act on plans the payment section created.
            if (_config.Free && _isRunning)
            {
                _messageObserver.SendMessage("Importando Isenções");
                ImportIsencoes(blueIsentos);
            }


             // Muscle groups come first, because exercises attach to groups by name and
             // prescriptions later look up exercises by name.
             if (_isRunning && _config.MuscleGroups)
            {
                _messageObserver.SendMessage("Iniciando importação de Grupos Muculares");
                ImportGroupMuscle(blueGruposMusculares);
            }

            if(_isRunning && _config.Exercises)
            {
                _messageObserver.SendMessage("Iniciando importação de Exercicios");
                ImportExercises(blueExercicios,blueGruposMusculares, blueRelExerciciosGruposMusculares);
                ImportExercisesLocais(blueLocais, blueGruposMusculares, blueRelExerciciosGruposMusculares);
            }

            // The alunos table is read again here, so training sheets can be imported even when
            // the pupil section is switched off.
            if (_isRunning && _config.Fiches)
            {
                _messageObserver.SendMessage("Iniciando importação de Treinos");

                List<ParadoxRecord> paradoxprescricao = ReadParadoxTable(_blueFolder, "prescryprescricao");
                List<DataObjectRow> blueprescricao = ConvertToDataObjectRow(paradoxprescricao, messageObserver);

                List<ParadoxRecord> paradoxMovimento= ReadParadoxTable(_blueFolder, "prescrymovimento");
                List<DataObjectRow> blueMovimento = ConvertToDataObjectRow(paradoxMovimento, messageObserver);

                List<ParadoxRecord> paradoxAlunos = ReadParadoxTable(_blueFolder, "alunos");
                List<DataObjectRow> blueAlunos = ConvertToDataObjectRow(paradoxAlunos, messageObserver);

                List<ParadoxRecord> paradoxTreinosLocais = ReadParadoxTable(_blueFolder, "prescrylocalprescricao");
                List<DataObjectRow> blueTreinosLocais = ConvertToDataObjectRow(paradoxTreinosLocais, messageObserver);

                ImportFiches(blueprescricao, blueMovimento, blueTreinosLocais, blueLocais, blueAlunos, blueExercicios, blueGruposMusculares);
            }
            // Also reached after Stop, since the section checks only skip work; the observer then
            // gets the final message and IsRunning false.
            _messageObserver.SendMessage("Sincronização finalizada");
            _isRunning = false;
            _messageObserver.IsRunning = false;
        }

        /// <summary>
        /// Treats each exemption row's dataisencao as the pupil's next due date.
        /// UpdateRelPupilSchemePay raises Pay on the pupil's existing plan relations when that date
        /// is later. Because the plan code is null, it never creates a plan, so pupils without a
        /// relation are left as they are. The aluno column is used as the person code with no
        /// offset.
        /// </summary>
        private void ImportIsencoes(List<DataObjectRow> isentosRows)
        {
            foreach (DataObjectRow item in isentosRows)
            {
                if (!_isRunning)
                    break;

                long pupilId = DataConvert.ToInt64(item["aluno"]);
                Person person = Person.SelectByCode(pupilId);
                DateTime dataInclusao = DataConvert.ToDateTime(item["dataisencao"]);

                UpdateRelPupilSchemePay(dataInclusao, person.Id, null, null);

                _messageObserver.SendMessage(
                    String.Format("Inserindo Isencao de {0}", person.Name)
                    );
            }
        }

        /// <summary>
        /// Turns each saldopontos row into one loyalty credit operation for the pupil whose person
        /// code equals aluno. Rows for unknown pupils are skipped silently; rows with zero or
        /// negative points, or already imported, are reported as ignored.
        /// </summary>
        private void ImportLoyaltyFromblue(List<DataObjectRow> pontos)
        {

            foreach (DataObjectRow item in pontos)
            {
                if (!_isRunning)
                    break;

                long pupilId = DataConvert.ToInt64(item["aluno"]);
                DateTime expiration = DataConvert.ToDateTime(item["validade"]);
                int point = DataConvert.ToInt32(item["pontos"]);
                Person person = Person.SelectByCode(pupilId);

                if (person.Id <= 0)
                    continue;

                // Fetches the pupil's loyalty credit account, which the operation below is
                // attached to.
                long personCreditId = PersonalTrainerPlugin.Sections.PersonCreditUtil.GetPersonCredit(person.Id, EnumCreditType.PersonLoyalty);

                if (point > 0)
                {
                    // Looks for an operation with the same account, date and amount. This makes a
                    // second run find the earlier insert and skip it.
                    List<PersonCreditOperation> operations = PersonCreditOperation.SelectBy(personCreditId, expiration, point);

                    if (operations.Count == 0)
                    {
                        PersonCreditOperation creditOperation = new PersonCreditOperation();
                        creditOperation.PersonCreditId = personCreditId;
                        creditOperation.Description = "Pontos Importados do Blue";
                        // The operation date stores the validade column from the source row.
                        creditOperation.OperationDate = expiration;
                        creditOperation.OperationAmount = point;
                        creditOperation.Insert();
                        _messageObserver.SendMessage(String.Format("Importanto  o pontos Fidelidade do Aluno {0}", person.Name));
                        continue;
                    }
                }

                // Reached when the points are not positive or when an identical operation already
                // exists.
                _messageObserver.SendMessage(String.Format("Ignorando  o pontos Fidelidade do Aluno {0}", person.Name));
            }
        }

        

        /// <summary>
        /// Copies fingerprint templates from the biometrica rows into PersonFingerPrint. The id
        /// comes from the user code with its first three characters dropped. It is looked up as a
        /// pupil code first and then as a teacher code, and a template is inserted only for a
        /// person who has none yet. Any row that throws is skipped.
        /// </summary>
        private void ImportTemplates(List<DataObjectRow> TBLBIOMETRICA)
        {
            foreach (DataObjectRow template in TBLBIOMETRICA)
            {
                if (!_isRunning)
                    break;
                try
                {
                    if (DataConvert.ToInt64(template["codusuario"]) > 0)
                    {
                        String ret = DataConvert.ToString(template["codusuario"], "");
                        long idrel = 0;
                        Person person = new Person();
                        // Substring(3) drops the first three characters of the code text, so a
                        // codusuario of 100123 gives 123.
                        idrel = DataConvert.ToInt64(template["codusuario"].ToString().Substring(3));
                        if ( idrel != 15)
                            continue;

                        // Tries the pupil code first; a person Id of 0 means not found, and the
                        // teacher offset is tried next.
                        person = Person.SelectByCode(idrel + PUPIL_ADD_CODE);
                        if (person.Id == 0)
                            person = Person.SelectByCode(idrel + TEACHER_ADD_CODE);
                            

                        if (idrel != 15)
                            continue;

                        if (person.Id == 0)
                            continue;

                        // Inserts only when the person has no fingerprint at all, so a second run
                        // adds nothing for that person.
                        if (PersonFingerPrint.SelectByPerson(person.Id).Count == 0)
                            new PersonFingerPrint
                            {
                                PersonId = person.Id,
                                Template = template["biofeatures"] as byte[],
                                Finger = DataConvert.ToInt16(template["indicededo"]),
                                TemplateType = 5
                            }.Insert();
                    }
                }
                catch { }
                if (!_isRunning)
                    break;
            }
        }

        /// <summary>
        /// Shows one message box for each record whose findField equals aluno. The box lists every
        /// field of the record as name = value, and fields that throw when read are left out.
        /// </summary>
        private void Varre(int aluno, List<ParadoxRecord> blueCheque,String findField)
        {
            foreach (ParadoxRecord item in blueCheque)
            {
                if (DataConvert.ToInt64(item[findField]) == aluno)
                {
                    ParadoxTable table = item.Table as ParadoxTable;
                    String teste = String.Empty;
                    foreach (String field in table.FieldNames)
                    {
                        try
                        {
                            teste += field + " = " + item[field] ;  
                        }
                        catch{

                        }
                    }

                    MessageBox.Show(  teste );
               }
            }
        }

        /// <summary>
        /// Turns each PlanMes row into an income Deal for the pupil whose code is pCodigo.
        /// Exemption rows after the deal date push the next due date forward and add lock periods
        /// to the pupil's first plan. The deal is then inserted or updated, and the pupil's plan
        /// due date is raised or a plan is created from the row's plan code. Any row that throws is
        /// skipped whole.
        /// </summary>
        private void ImportIncomes(List<DataObjectRow> bluePlanMes, List<DataObjectRow> bluePlanos, List<DataObjectRow> isentosRows)
        {

            // Payments use the method named cheque when it exists, otherwise the first method
            // returned by SelectAll.
            PaymentMethod paymentMethod = PaymentMethod.Select("cheque");

            if (paymentMethod.Id <= 0)
            {
                paymentMethod = PaymentMethod.SelectAll()[0];
                
            }


            // Rows are processed newest payment first. For a pupil with no plan relation, the
            // first row handled, which is the most recent payment, creates the plan from its plan
            // code. Later rows then find that relation and only raise its due date.
            foreach (DataObjectRow planMes in bluePlanMes.OrderByDescending(x => DataConvert.ToDateTime(x["pData"])))
            {
                if (!_isRunning)
                    break;
                try
                {
                    

                    Deal deal = new Deal();
                    deal.Amount = DataConvert.ToDecimal(planMes["pValor"], 0, Int32.MaxValue);
                    deal.PersonId =
                        Pupil.GetByCode(DataConvert.ToInt64(planMes["pCodigo"]) + PUPIL_ADD_CODE).PersonId;

                    // A PersonId of zero or less means no pupil has this code, so the payment is
                    // skipped.
                    if (deal.PersonId <= 0)
                        continue;
                    
                    deal.Amount = DataConvert.ToDecimal(planMes["pValor"], 0, Int32.MaxValue);
                    deal.PayDate = DataConvert.ToDateTime(planMes["pData"]);
                    deal.DealDate = DataConvert.ToDateTime(planMes["PdtLancto"]);
                    deal.Description = "Pagamento";
                    deal.OperationType = Constants.Deal.OperationType.Income;

                    // A missing payment date falls back to the posting date, so the date check
                    // further down depends only on PdtLancto being present.
                    if (deal.PayDate == DateTime.MinValue)
                        deal.PayDate = deal.DealDate;

                    // Payments dated in the future are recorded as scheduled, not as paid.
                    if (deal.PayDate > DateTime.Now)
                        deal.Paid = Constants.PayStatus.PaidSchedule;
                    else
                        deal.Paid = Constants.PayStatus.Paid;
                    deal.PaymentMethodId = paymentMethod.Id;

                    
                    // PmesRef holds month and year as one number. Padding to six digits restores a
                    // leading zero, so 72023 becomes "072023": characters 0–1 give month 7 and the
                    // rest gives year 2023.
                    String ref_ = DataConvert.ToInt64(planMes["PmesRef"]).ToString("d6");
                    DateTime proxVencimento = DateTime.MinValue;
                    String prescricao = String.Empty;
                    String prescricaoCodigo = String.Empty;


                    try
                    {
                        // Finds the plan named by pPlano to label the deal and to pass its code on
                        // to UpdateRelPupilSchemePay. A lookup failure leaves both strings empty.
                        List<DataObjectRow> dr = bluePlanos.Where(x => DataConvert.ToString(x["CodPlano"], "") == DataConvert.ToString(planMes["pPlano"],"")).ToList();
                        if (dr.Count > 0)
                        {
                            prescricao = DataConvert.ToString(dr[0]["DescPlano"], "");
                            prescricaoCodigo = DataConvert.ToString(dr[0]["CodPlano"],"");
                        }
                    }
                    catch
                    {
                    }



                    try
                    {
                        // Builds the next due date: the first of the reference month, moved one
                        // month on, plus Diapgt minus one days. With the reference above and
                        // Diapgt 5 this gives the 5th of month 8. A malformed reference leaves
                        // proxVencimento at MinValue and the label without a due date.
                        proxVencimento = new DateTime(Convert.ToInt16(ref_.Substring(2)), Convert.ToInt16(ref_.Substring(0, 2)), 1);
                        proxVencimento = proxVencimento.AddMonths(1);
                        proxVencimento = proxVencimento.AddDays(DataConvert.ToInt16(planMes["Diapgt"],0) - 1);
                        prescricao += String.Format("  Prox. Venc:{0:dd/MM/yyyy} ",proxVencimento);
                    }
                    catch { }

                    // The description becomes the plan name followed by the next due date,
                    // replacing the "Pagamento" set earlier.
                    deal.Description = prescricao;
                    

                    // Only rows with both a payment date and a posting date are imported; the rest
                    // are reported as ignored.
                    if (deal.PayDate > DateTime.MinValue && deal.DealDate > DateTime.MinValue)
                    {
                        //Busca proximo mes de lançamento para tratar possivel isencao no sistema

                        List<DataObjectRow> isentoList = isentosRows.Where(x =>
                            
                               x["aluno"].Equals(planMes["pCodigo"])
                            && DataConvert.ToDateTime(x["data"]) >=  deal.DealDate 
                            && (
                            DataConvert.ToString(x["MOTIVO"],"").ToUpper().IndexOf("LICENCA") > -1 
                            || DataConvert.ToString(x["MOTIVO"], "").ToUpper().IndexOf("ISEN") > -1
                            || DataConvert.ToString(x["MOTIVO"], "").ToUpper().IndexOf("TRANS") > -1             
                            
                            )

                            ).ToList();

                        // isentoList holds this pupil's exemption rows dated on or after the deal
                        // date whose reason contains LICENCA, ISEN or TRANS in any letter case.
                        // Each one extends the due date and may add a lock period.
                        if (isentoList.Count > 0)
                        {
                            Pupil pupil = Pupil.GetByPersonId(deal.PersonId.Value);
                            List<RelPupilScheme> relations = RelPupilScheme.GetByPupil(pupil.Id);

                            foreach (DataObjectRow item in isentoList)
                            {
                                DateTime dataInicial = DataConvert.ToDateTime(item["dataisencao1"]);
                                DateTime dataFinal = DataConvert.ToDateTime(item["dataisencao"]);

                                if (dataInicial != DateTime.MinValue && dataFinal != DateTime.MinValue)
                                {
                                    // Extends the due date by the length of the exemption plus one
                                    // day, so an exemption running from day 1 to day 11 pushes it
                                    // by 11 days.
                                    proxVencimento += (dataFinal - dataInicial);
                                    proxVencimento = proxVencimento.AddDays(1);
                                }


                                // Only the pupil's first plan relation receives the lock history
                                // and status change.
                                if (relations.Any())
                                {
                                    List<PupilLockHistory> lockedHistorys = PupilLockHistory.GetByRelPupilScheme(relations.First().Id);

                                    // The end date is moved one day later, making the last
                                    // exemption day part of the lock. The duplicate check compares
                                    // against this moved date, matching what a previous run
                                    // inserted.
                                    dataFinal = dataFinal.AddDays(1);
                                    if (!lockedHistorys.Any(item2 =>
                                        item2.InitialDate.Date == dataInicial.Date &&
                                        item2.FinalDate.Date == dataFinal.Date
                                        ))
                                    {
                                        new PupilLockHistory
                                        {
                                            InitialDate = dataInicial.Date,
                                            FinalDate = dataFinal.Date,
                                            RelPupilSchemeIId = relations.First().Id,
                                            LockMotive = 0
                                        }.Insert();

                                        RelPupilScheme scheme = relations.First();
                                        // The relation's lock dates are replaced when this lock
                                        // starts earlier than the stored one or the plan is not
                                        // currently locked.
                                        if (scheme.LockDate > dataInicial || scheme.Status != Constants.PupilStatus.Locked)
                                        {
                                            scheme.LockDate = dataInicial;
                                            scheme.ReleaseDate = dataFinal;
                                            // Locked is true only when today lies inside the
                                            // period; with start on day 1 and moved end on day 12,
                                            // day 11 is locked and day 12 is not.
                                            scheme.Locked = (dataInicial <= DateTime.Today && dataFinal > DateTime.Today);
                                            scheme.Status = (scheme.Locked) ? Constants.PupilStatus.Locked : Constants.PupilStatus.Normal;
                                        }

                                        scheme.Update();
                                    }
                                }
                            }
                        }

                        // An existing deal with the same person, posting date and amount counts as
                        // already imported.
                        List<Deal> dealList = Deal.Select(deal.PersonId, deal.DealDate, deal.Amount);
                    
                        // New deals are inserted together with an Income row pointing at them;
                        // rows whose event is DESCONTO are not inserted as new deals.
                        if ((dealList.Count == 0) && (DataConvert.ToString(planMes["pEvento"], "") != "DESCONTO"))
                        {
                            deal.Insert();

                            new Income { DealId = deal.Id }.Insert();
                            _messageObserver.SendMessage(String.Format("Importando pagamento código:{0} de {1} no valor de {2:n}"
                                , DataConvert.ToInt64(planMes["pCodigo"])
                                , deal.DealDate
                                , deal.Amount));
                        }
                        else
                        {
                            // Overwrites the first matching deal with the freshly read values,
                            // keeping its Id.
                            deal.Id = dealList[0].Id;
                            deal.Update();
                            _messageObserver.SendMessage(String.Format("Atualizando pagamento código:{0} de {1} no valor de {2:n}"
                                , DataConvert.ToInt64(planMes["pCodigo"])
                                , deal.DealDate
                                , deal.Amount));
                        }

                        // Raises the due date of the pupil's plans, or creates a plan from the
                        // plan code when the pupil has none.
                        UpdateRelPupilSchemePay(proxVencimento, deal.PersonId, prescricaoCodigo,bluePlanos);
                    }
                    else
                    {
                         _messageObserver.SendMessage(String.Format("Ignorando pagamento código:{0} de {1} no valor de {2:n}"
                            , DataConvert.ToInt64(planMes["pCodigo"])
                            , deal.DealDate
                            , deal.Amount));
                    }
                }
                catch { }
            }
        }
        /// <summary>
        /// This maps words in the plan description to a length in months, defaulting to 1. The
        /// checks run in a fixed order and the last match wins. "PLANO TRIMESTRAL ANUAL" gives 12.
        /// Any "SEMEST" substring gives 6, and any "ANO" substring gives 12.
        /// </summary>
        private int GetPeriod (String description)
        {
            description = description.ToUpper();
            int retorno = 1;
            
            if(description.IndexOf("MENSAL") >= 0) 
            {
                retorno = 1;
                // Each matched word is blanked out before the next checks run. This stops
                // "TRIMESTRE" from also matching "TRIM", or "SEMESTRAL" from also matching "SEMEST".
                description = description.Replace("MENSAL", " ");
            }
            if (description.IndexOf("TRIMESTRE") >= 0)
            {
                retorno = 3;
                description = description.Replace("TRIMESTRE", " ");
            }
            if (description.IndexOf("TRIMESTRAL") >= 0)
            {
                retorno = 3;
                description = description.Replace("TRIMESTRAL", " ");
            }
            // TRIM catches abbreviated forms left after the full words above were blanked.
            if (description.IndexOf("TRIM") >= 0)
            {
                retorno = 3;
                description = description.Replace("TRIM", " ");
            }
            if (description.IndexOf("QUADRIMESTRAL") >= 0)
            {
                retorno = 4;
                description = description.Replace("QUADRIMESTRAL", " ");
            }
            // QUADRI is checked before QUADRIMESTRE, so "QUADRIMESTRE" is already reduced to "
            // MESTRE" here and the next check never matches; the result is 4 either way.
            if (description.IndexOf("QUADRI") >= 0)
            {
                retorno = 4;
                description = description.Replace("QUADRI", " ");
            }
            if (description.IndexOf("QUADRIMESTRE") >= 0)
            {
                retorno = 4;
                description = description.Replace("QUADRIMESTRE", " ");
            }
            if (description.IndexOf("SEMESTRE") >= 0)
            {
                retorno = 6;
                description = description.Replace("SEMESTRE", " ");
            }
            if (description.IndexOf("SEMESTRAL") >= 0)
            {
                retorno = 6;
                description = description.Replace("SEMESTRAL", " ");
            }
            description = description.Replace("SEMANA", " ");
            // Catches abbreviated forms such as "SEMEST." that the two full words above did not
            // blank.
            if (description.IndexOf("SEMEST") >= 0)
            {
                retorno = 6;
                description = description.Replace("SEMEST", " ");
            }

            // The leading space means only a word that starts with ANO counts. The "ANO" inside
            // "PLANO" does not, so "PLANO MENSAL" stays at 1 while "PLANO 1 ANO" gives 12.
            if (description.IndexOf(" ANO") >= 0)
            {
                retorno = 12;
                description = description.Replace(" ANO", " ");
            }
            if (description.IndexOf("ANUAL") >= 0)
            {
                retorno = 12;
                description = description.Replace("ANUAL", " ");
            }


            return retorno;
        }

        /// <summary>
        /// Applies a payment's next due date to a pupil. A null personId or an unknown pupil does
        /// nothing. A pupil with plan relations gets their due dates raised. A pupil without
        /// relations gets a new plan built from the source plan row and the products created from
        /// it, but only when a plan code is given and both the row and at least one product are
        /// found.
        /// </summary>
        private void UpdateRelPupilSchemePay(DateTime nexPayment, long? personId, String productReserved, List<DataObjectRow> planos )
        {
            if (personId != null)
            {
                Pupil pupil = Pupil.GetByPersonId((long)personId);
                if (pupil.Id > 0)
                {
                    List<RelPupilScheme> relations = RelPupilScheme.GetByPupil(pupil.Id);
                    if (relations.Count > 0)
                    {

                        relations.ForEach(item =>
                            {
                                // Due dates only move forward; an earlier date leaves the relation
                                // untouched and skips the Update call.
                                if (item.Pay < nexPayment)
                                {
                                    item.Pay = nexPayment;
                                    item.Update();
                                }
                            }
                        );
                    }
                    else
                    {
                        // Both null and empty codes skip plan creation; exemption imports pass
                        // null and so never reach the planos lookup.
                        if (productReserved != String.Empty && productReserved != null)
                        {
                            List<Product> products = Product.SelectByIntelliReserved(productReserved);
                            // Uses object Equals, so the row matches only when its CodPlano holds
                            // a string equal to the code.
                            DataObjectRow plano = planos.Where(x => x["CodPlano"].Equals(productReserved)).FirstOrDefault();
                            if (plano != null)
                            {
                                if (products.Count > 0)
                                {
                                    Scheme scheme = new Scheme();
                                    scheme.Description = DataConvert.ToString(plano["DescPlano"], "");
                                    scheme.Cost = DataConvert.ToDecimal(plano["ValorPlano"], 0, Int32.MaxValue);
                                    // The month length comes from words in the plan name, for
                                    // example "PLANO TRIMESTRAL" gives 3.
                                    scheme.MonthPeriod = GetPeriod(scheme.Description);
                                    scheme.Insert();
                                    RelPupilScheme relPupilScheme = new RelPupilScheme();
                                    relPupilScheme.PupilId = pupil.Id;
                                    relPupilScheme.SchemeId = scheme.Id;
                                    // The relation starts at the import moment, not at any source
                                    // date.
                                    relPupilScheme.InitialDate = DateTime.Now;
                                    relPupilScheme.Pay = nexPayment;
                                    relPupilScheme.Status = Constants.PupilStatus.Normal;
                                    relPupilScheme.Insert();

                                    // One plan item per product carrying the plan code, each
                                    // priced at the product's own value.
                                    foreach (Product product in products)
                                    {
                                        new SchemeItem
                                        {
                                            ProductId = product.Id,
                                            SchemeId = scheme.Id,
                                            Cost = product.ProductValue,
                                            LastPayedValue = product.ProductValue
                                        }.Insert();
                                    }


                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates products from the source plans. A plan with rows in PlanosEnv gets one monthly
        /// service product per listed activity. A plan with no such rows becomes a single simple
        /// product. Products are matched by description, so existing ones are reported and skipped.
        /// Every pupil class whose activity still has no product then gets a zero-priced monthly
        /// product.
        /// </summary>
        private void ImportProducts(List<DataObjectRow> bluePlanos, List<DataObjectRow> bluePlanosEnv, List<DataObjectRow> blueModalidades)
        {
            foreach (DataObjectRow plano in bluePlanos)
            {
                if (!_isRunning)
                    break;

                String descPlano = DataConvert.ToString(plano["DescPlano"], "");

                // PlanosEnv rows list the activities of this plan; codes are compared as text.
                DataObjectRow[] itens = bluePlanosEnv.Where(item => item["CodPlano"].ToString() == plano["CodPlano"].ToString()).ToArray();
                if (itens.Count() > 0)
                {
                    for (int i = 0; i < itens.Count(); i++)
                    {
                        Activity activity = GetActivity(itens[i]["Modalid"], blueModalidades);
                        // Reads the weekly frequency from the plan name: whitespace, one digit,
                        // optional spaces, an X, whitespace. In "NATACAO 2X SEMANA" the match " 2X
                        // " gives 2. The appended space lets a trailing "2X" match. A two-digit
                        // count such as "10X" does not match and leaves frequency 0.
                        Regex regex = new Regex(@"(?<frequency>\s[0-9][\s]*X\s)");
                        int frequency = 0;
                        Match match = regex.Match(descPlano.ToUpper() + " ");
                        if (match.Success)
                        {
                            String grupo1 = match.Groups["frequency"].ToString().Replace("X", "").Trim();
                            frequency = Convert.ToInt32(grupo1);
                        }

                        String nomeCategoria = String.Empty;
                        // descPlano is passed by ref, so it comes back upper-cased with its
                        // category words blanked. The description line below, and any later pass
                        // for another activity of the same plan, use that altered text.
                        Category category = GetCategory(ref descPlano);
                        if (category != null)
                        {
                            nomeCategoria = category.Description;
                        }


                        String descricao = String.Empty;
                        descricao = activity.Name + " " + (frequency > 0 ? (frequency.ToString() + "x") : String.Empty) + " " + nomeCategoria;
                        descricao = DataObject.GetStringDefaultFormat(descricao);
                        
                        // The product name is the activity name followed by the plan text. This is
                        // also the key checked for an existing product.
                        descricao = activity.Name + " " + descPlano;
                        if (Product.SelectByDescription(descricao).Count == 0)
                        {
                            Product product = new Product();
                            product.ActivityId = activity.Id;
                            if (category != null)
                                product.CategoryId = category.Id;
                            else
                                product.CategoryId = -1;

                            product.Description = descricao;
                            // Without a frequency in the name the product gets 30.
                            product.Frequency = frequency > 0 ? frequency : 30;
                            product.FrequencyType = Constants.FrequencyType.Weekly;
                            product.ProductReleaseRule = Constants.ProductReleaseRule.PupilClassSchedule;
                            product.ProductType = Constants.ProductType.MonthlyService;
                            product.ProductValue = Convert.ToDecimal(plano["ValorPlano"]);
                            // The plan code goes into IntelliReserved, which
                            // UpdateRelPupilSchemePay searches to find the products of a plan.
                            product.IntelliReserved = Convert.ToString(plano["codPlano"]);

                            product.Insert();

                            _messageObserver.SendMessage(
                                String.Format("Importanto  o produto {0}", descricao)
                                );
                        }
                        else
                        {
                            _messageObserver.SendMessage(
                                String.Format("Ignorando o produto {0}", descricao)
                                );
                        }
                    }

                }
                else if (itens.Count() == 0)
                {
                    // Plans with no activity rows become one simple product named after the plan,
                    // with no activity and no category.
                    if (Product.SelectByDescription(descPlano).Count == 0)
                    {
                        new Product
                        {
                            ActivityId = -1,
                            CategoryId = -1,
                            Description = descPlano,
                            Frequency = 0,
                            FrequencyType = Constants.FrequencyType.Weekly,
                            ProductReleaseRule = Constants.ProductReleaseRule.PupilClassSchedule,
                            ProductType = Constants.ProductType.SimpleProduct,
                            ProductValue = Convert.ToDecimal(plano["ValorPlano"]),
                            IntelliReserved = Convert.ToString(plano["codPlano"])
                        }.Insert();

                        _messageObserver.SendMessage(
                            String.Format("Importanto  o produto {0}", descPlano)
                            );
                    }
                    else
                    {
                        _messageObserver.SendMessage(
                            String.Format("Ignorando o produto {0}", descPlano)
                            );
                    }
                }
            }

            // Activities used by classes but still lacking a product get a zero-priced monthly
            // product. Its name is the activity name after GetCategory has upper-cased it and
            // stripped category words.
            foreach (PupilClass item in PupilClass.SelectAll(-1))
            {
                List<Product> produtos = Product.SelectByActivity(item.ActivityId);
                if (produtos.Count == 0)
                {
                    Product product = new Product();
                    product.ActivityId = item.ActivityId;

                    Activity oAc = new Activity(item.ActivityId);
                    String descricao = oAc.Name;

                    Category category = GetCategory(ref descricao);
                    if (category != null)
                        product.CategoryId = category.Id;
                    else
                        product.CategoryId = -1;

                    product.Description = descricao;
                    product.Frequency = 30;
                    product.FrequencyType = Constants.FrequencyType.Weekly;
                    product.ProductReleaseRule = Constants.ProductReleaseRule.PupilClassSchedule;
                    product.ProductType = Constants.ProductType.MonthlyService;
                    product.ProductValue = 0;

                    product.Insert();
                    _messageObserver.SendMessage(String.Format("Importanto  o produto {0}", descricao));
                }
            }
        }

        /// <summary>
        /// Finds the category named by promotional or light words in a description and returns it,
        /// creating it when needed; it returns null when none is found. The description is
        /// upper-cased and each found word is blanked through the ref parameter. The checks use
        /// IndexOf &gt; 0, so a word at the very start is not found: "PROMO 3X" gets no category,
        /// "NATACAO PROMO" gets Promocional.
        /// </summary>
        private Category GetCategory(ref String description)
        {
            String retorno = String.Empty;

            description = description.ToUpper();
            if (description.IndexOf("PROMOCIONAL") > 0)
            {
                retorno = "Promocional";
                description = description.Replace("PROMOCIONAL", " ");
            }
            // After PROMOCIONAL is blanked, the shorter checks only catch abbreviations such as
            // PROMOC or PROM.
            if (description.IndexOf("PROMOC") > 0)
            {
                retorno = "Promocional";
                description = description.Replace("PROMOC", " ");
            }
            if (description.IndexOf("PROMO") > 0)
            {
                retorno = "Promocional";
                description = description.Replace("PROMO", " ");
            }
            if (description.IndexOf("PROM") > 0)
            {
                retorno = "Promocional";
                description = description.Replace("PROM", " ");
            }

            // LIGHT is checked last, so a description with both kinds of word ends up in Light.
            if (description.IndexOf("LIGHT") > 0)
            {
                retorno = "Light";
                description = description.Replace("LIGHT", " ");
            }
            Category oCategory = null;
            if (retorno != String.Empty)
            {
                // Gets the category by description or inserts it, so each category name is stored
                // once.
                if (Category.SelectByDescription(retorno).Count > 0)
                    oCategory = Category.SelectByDescription(retorno)[0];
                else
                {
                    oCategory = new Category { Description = retorno };
                    oCategory.Insert();
                }
            }



            return oCategory;
        }

        /// <summary>
        /// Enrolls pupils in classes from TurmAluno rows. Every class whose IntelliReserved equals
        /// CodTurma is handled; the class import stores one class per weekday with the same code,
        /// so one row enrolls the pupil on each of those days. A pupil already related to the class
        /// is reported and skipped.
        /// </summary>
        private void ImportRelPupilClassesFromBlue(List<ParadoxRecord> blueTurmAluno)
        {
            foreach (ParadoxRecord turmaAluno in blueTurmAluno)
            {
                if (!_isRunning)
                    break;

                try
                {
                    foreach (PupilClass item in PupilClass.SelectPupilClassByIntelliReserved(DataConvert.ToString(turmaAluno["CodTurma"], "")))
                    {
                        PupilClass pupilClass = item;
                        Pupil pupil = Pupil.GetByCode(DataConvert.ToInt64(turmaAluno["CodAluno"]));

                        // Enrolls only when no relation between this pupil and class exists yet.
                        if (RelPupilClass.SelectByPupilAndClass(pupil.Id, pupilClass.Id, -1000).Id <= 0)
                        {
                            PupilUtil.EnrollPupil(pupil.Id, pupilClass.Id, -10);
                           _messageObserver.SendMessage(String.Format("Importando Matricula Aluno  {0} ", new Person(pupil.PersonId).Name));
                        }
                        else
                        {
                            _messageObserver.SendMessage(String.Format("Ignorando Matricula Aluno  {0} ", new Person(pupil.PersonId).Name));
                        }
                    }
                }
                catch (Exception)
                {
                    // Any failure in a row only sends a plain error message and moves to the next
                    // row.
                    _messageObserver.SendMessage(String.Format("Erro ", new object[] { }));
                }


            }
        }

        /// <summary>
        /// Lê todas as linhas da tabela paradox
        /// </summary>
        /// <param name="folder">Diretorio de onde estão as tabelas</param>
        /// <param name="table">Tabela que será lida</param>
        /// <returns></returns>
        private List<ParadoxRecord> ReadParadoxTable(String folder, String table)
        {
            // Returns every record of the named table as a list, or an empty list when the folder
            // holds no file whose name starts with the table name.
            List<ParadoxRecord> retorno = new List<ParadoxRecord>();

            // The early return lets callers treat an absent table as having no rows.
            if (Directory.GetFiles(folder, table + "*.*").Count() == 0)
                return retorno;

            ParadoxTable tb = new ParadoxTable(folder, table);
            IEnumerable<ParadoxRecord> records = tb.Enumerate();
            
            // Copies the enumeration into a list, so callers can scan it several times.
            foreach (ParadoxRecord record in records)
                retorno.Add(record);

            return retorno;

        }

        /// <summary>
        /// Recupera a atividade ou cria caso não encontre
        /// </summary>
        /// <param name="modalidadeCodigo">Código da modalidade no blue</param>
        /// <returns>Nova instância do objeto</returns>
        private Activity GetActivity(Object modalidadeCodigo, List<DataObjectRow> zimModalidades )
        {
            // Returns the activity whose IntelliReserved equals the source code. Otherwise it
            // inserts one named from the matching Modalidades row. When no row matches, or the
            // lookup throws, it falls back to the activity named Musculação.
            Activity retorno = null;
            List<Activity> ac = Activity.SelectPupilClassByIntelliReserved(modalidadeCodigo.ToString());
            if (ac.Count > 0)
                return ac[0];


            try
            {
                List<DataObjectRow> modalidades = zimModalidades.Where(item => item["CodMod"].ToString() == modalidadeCodigo.ToString()).ToList();

                if (modalidades.Count > 0)
                {
                    retorno = new Activity();
                    retorno.Name = DataConvert.ToString(modalidades[0]["DescMod"], "");
                    retorno.IntelliReserved = DataConvert.ToString(modalidades[0]["CodMod"], "");
                    retorno.Insert();

                    return retorno;
                }
            }
            catch { }
            
            retorno = Activity.GetByName("Musculação");
            return retorno;
        }
        /// <summary>
        /// Derives a class level from the words of the modality name. Growing prefixes of the name
        /// are looked up as activity names; each prefix that exists clears the level, and words
        /// after the last existing prefix form it. With an activity "NATACAO", "NATACAO INFANTIL
        /// AVANCADO" gives level "INFANTIL AVANCADO". The level is fetched or inserted by
        /// description.
        /// </summary>
        private ClassLevel GetLevel(Object modalidadeCodigo, List<DataObjectRow> zimModalidades)
        {
            try
            {
                List<DataObjectRow> modalidades = zimModalidades.Where(item => item["CodMod"].ToString() == modalidadeCodigo.ToString()).ToList();
                Activity activityItem = null;
                if (modalidades.Count > 0)
                {

                    String[] nomeMod = ((object)modalidades[0]["DescMod"]).ToString().ToUpper().Split(' ');
                    String nomeModalidade = String.Empty;
                    String nivelRetorno = String.Empty;
                    bool achouAtiv = false;
                    
                    foreach (String itemMod in nomeMod)
                    {
                        nomeModalidade += " " + itemMod;
                        nomeModalidade = nomeModalidade.Trim();
                        activityItem = Activity.GetByName(nomeModalidade);
                        if (activityItem.Id > 0)
                        {
                            achouAtiv = true;
                            nivelRetorno = String.Empty;
                        }
                        else
                        {
                            if (achouAtiv)
                            {
                                nivelRetorno += " " + itemMod;
                                nivelRetorno = nivelRetorno.Trim();
                            }
                        }

                    }

                    // When no words follow the activity, or no prefix matches an activity at all,
                    // the level is "Não Especificado".
                    if (nivelRetorno == String.Empty)
                        nivelRetorno = "Não Especificado";


                    ClassLevel levelItem = ClassLevel.GetByDescription(nivelRetorno);
                    if (levelItem.Id > 0)
                        return levelItem;

                    levelItem = new ClassLevel();
                    levelItem.Description =DataObject.GetStringDefaultFormat(nivelRetorno);

                    levelItem.Insert();
                    return levelItem;

                }

            }
            catch(Exception _ex)
            {
                throw _ex;
            }

            // Reached only when no Modalidades row has the code.
            return null;
        }

        
        
        /// <summary>
        /// Converte os dados do Paradox reader para DataObject row.
        /// já faz a limpeza de tipos para que os mesmos possam ser comparados facilmente
        /// </summary>
        /// <param name="paradoxRows"></param>
        /// <returns></returns>
        private List<DataObjectRow> ConvertToDataObjectRow(List<ParadoxRecord> paradoxRows, IMessageObserver observer)
        {
            // Copies every field of each record into a new DataObjectRow. A record that throws
            // while being read is retried. A row is added only after all its fields are read, so a
            // failed attempt leaves nothing behind.
            List<DataObjectRow> blueRows = new List<DataObjectRow>();

            foreach (ParadoxRecord paradoxRow in paradoxRows)
            {
                int tentativa = 0;

                do
                {

                    try
                    {
                        DataObjectRow row = new DataObjectRow();

                        foreach (String fieldName in paradoxRow.Table.FieldNames)
                            row[fieldName] = paradoxRow[fieldName];

                        blueRows.Add(row);
                        break;
                    }
                    catch { }
                    
                } while (tentativa++ < 5);

                // The loop runs the first attempt plus up to five retries, six in all. When every
                // attempt fails the counter ends at 6, the record is dropped, the observer gets an
                // error message and the thread sleeps one second.
                if (tentativa >= 5)
                {

                    observer.SendMessage("Erro na leitura de dados do paradox");
                    System.Threading.Thread.Sleep(1000);
                }

            }

            return blueRows;
        }

        /// <summary>
        /// Importa as turmas do Blue
        /// Primeiro cadastrar os locais, os professores, as modalidades e o level
        /// </summary>
        /// <param name="blueHorarios"></param>
        /// <param name="blueModalidades">Blue Modalidades</param>
        private void ImportPupilClassesFromBlue(List<DataObjectRow> blueHorarios, List<DataObjectRow> blueModalidades)
        {
            // Creates classes from the Horario schedule rows. A code already present in
            // IntelliReserved is reported and skipped. Otherwise the activity, level, room and
            // teacher are resolved, or created, and the class is inserted once for every weekday
            // digit in Dia.
            foreach (DataObjectRow row in blueHorarios)
            {

                if (!_isRunning)
                    break;

                List<PupilClass> pupilClasses = PupilClass.SelectPupilClassByIntelliReserved(DataConvert.ToString(row["CodTurma"], ""));
                if (pupilClasses.Count > 0)
                {
                    _messageObserver.SendMessage(String.Format("Ignorando Turma  {0} ", row["CodTurma"]));
                    continue;
                }
                else
                {
                    _messageObserver.SendMessage(String.Format("Importando Turma {0} ", row["CodTurma"]));



                    PupilClass pupilClass = new PupilClass();
                    Activity activity = GetActivity(row["CodMod"], blueModalidades);
                    // GetLevel creates missing levels, GetRoom creates missing rooms, and
                    // GetTeacherEmployee falls back to the first employee.
                    ClassLevel level = GetLevel(row["CodMod"], blueModalidades);
                    Room room = GetRoom(row["Local"]);
                    Employee teacherEmployee = GetTeacherEmployee(row["Prof1"]);

                    pupilClass.ActivityId = activity.Id;
                    pupilClass.LevelId = level.Id;
                    pupilClass.RoomId = room.Id;
                    pupilClass.TeacherId = teacherEmployee.Id;

                    pupilClass.AdditionalMinutesTolerance = 30;
                    pupilClass.AutomaticAbsences = 0;
                    // Swimming and water aerobics classes get automatic absences turned on.
                    if (activity.Name.ToUpper() == "NATAÇÃO" || activity.Name.ToUpper() == "HIDROGINÁSTICA")
                    {
                        pupilClass.AutomaticAbsences = 1;
                    }

                    pupilClass.Commission = 0;
                    pupilClass.ExtraClassStatus = 1;
                    pupilClass.Occupancy = 0;
                    pupilClass.ReplacementVacancies = 3;
                    pupilClass.Status = Constants.Status.Enable;
                    pupilClass.Vacancies = DataConvert.ToInt32(row["VagasMax"], 0);

                    // Adds the time of day to DateTime.MinValue, so a start of 07:30 is stored as
                    // 07:30 on the minimum date.
                    pupilClass.InitialTimetable = DateTime.MinValue + DataConvert.ToTimeSpan(row["Inicio"]);
                    pupilClass.FinalTimetable = DateTime.MinValue + DataConvert.ToTimeSpan(row["Termino"]);
                    pupilClass.Code = DataConvert.ToString(row["CodTurma"], "");
                    pupilClass.IntelliReserved = DataConvert.ToString(row["CodTurma"], "");
                    // Overrides the status set above: any activity whose name contains "musc" is
                    // stored disabled.
                    if (activity.Name.ToLower().IndexOf("musc") >= 0)
                        pupilClass.Status = Constants.Status.Disable;
                    else
                        pupilClass.Status = Constants.Status.Enable;


                    // Each character of Dia is a weekday digit stored minus one, so "246" inserts
                    // three classes with DayOfWeek 1, 3 and 5. Insert is called on the same object
                    // with only DayOfWeek changed.
                    String diasSemana = DataConvert.ToString(row["Dia"], "");
                    for (int i = 0; i < diasSemana.Length; i++)
                    {
                        char ch = diasSemana[i];
                        pupilClass.DayOfWeek = Convert.ToInt16(ch.ToString())-1;
                        pupilClass.Insert();
                    }



                }

            }
        }

        /// <summary>
        /// Keeps the hour and minute of the input on the minimum date with seconds set to zero, so
        /// 14:35:50 becomes 14:35:00.
        /// </summary>
        private DateTime GetRightDateTime(DateTime dateTime)
        {
            return new DateTime(DateTime.MinValue.Year,DateTime.MinValue.Month,DateTime.MinValue.Day,dateTime.Hour, dateTime.Minute,0);
        }

        /// <summary>
        /// Finds the employee whose code is the numeric form of the teacher code plus the teacher
        /// offset. Unknown teachers fall back to the first employee.
        /// </summary>
        private Employee GetTeacherEmployee(Object codProf)
        {
            Employee retorno = Employee.GetByCode(DataConvert.ToInt64(ReplaceToNumber(codProf),0) + TEACHER_ADD_CODE);
            if (retorno.Id > 0)
                return retorno;

            return Employee.SelectAll()[0];
        }

        /// <summary>
        /// Gets the room named by the source location, or inserts it. An empty location maps to a
        /// room called "Nenhum".
        /// </summary>
        private Room GetRoom(Object local)
        {

            String codLocal = DataConvert.ToString(local, "");

            if (codLocal == String.Empty)
                codLocal = "Nenhum";

            Room room = Room.GetByDescription(codLocal);

            if (room.Id > 0)
                return room;

            room.Description = codLocal;
            room.Insert();


            return room;
        }

        /// <summary>
        /// Cadastra e Atualiza as modalidaes do Blue e prepara as bases necessarias para o cadastro de Turmas
        /// </summary>
        /// <param name="blueModalidades">Modalidades do BLUE</param>
        private void ImportActivitiesFromBlue(List<DataObjectRow> blueModalidades)
        {
            // Links source modalities to activities. An activity with the same name gets the
            // source code written into IntelliReserved. Only when no activity carries the code is
            // a new one inserted, so a modality matching an existing name is reported as ignored.
            foreach (DataObjectRow modalidade in blueModalidades)
            {
                if (!_isRunning)
                    break;

                try 
                {
                    Activity activity = Activity.GetByName(DataConvert.ToString(modalidade["Descmod"], ""));
                    if (activity.Id > 0)
                    {
                        activity.IntelliReserved = DataConvert.ToString(modalidade["Codmod"], "");
                        activity.Update();
                    }

                    List<Activity> activityList = Activity.SelectPupilClassByIntelliReserved(DataConvert.ToString(modalidade["Codmod"], ""));
                    if (activityList.Count <= 0)
                    {
                        activity = new Activity();
                        activity.Name = DataConvert.ToString(modalidade["Descmod"], "");
                        activity.IntelliReserved = DataConvert.ToString(modalidade["Codmod"], "");
                        activity.Insert();

                        _messageObserver.SendMessage(
                            String.Format("Importando Atividade {0} ", activity.Name)
                            );
                    }
                    else
                    {
                         _messageObserver.SendMessage(
                            String.Format("Ignorando Atividade {0} ", activityList[0].Name)
                            );
                    }

                }
                catch { }
            
            }


        }

        /// <summary>
        /// Inserts each source occupation whose description is not found yet; existing ones are
        /// only reported. Any row that throws is skipped.
        /// </summary>
        private void ImportOccupationsFromBlue(List<ParadoxRecord> blueProfissoes)
        {
            Occupation occupation;
            foreach (ParadoxRecord item in blueProfissoes)
            {
                if (!_isRunning)
                    break;

                try
                {
                    occupation = Occupation.GetOccupationFromDescription(DataConvert.ToString(item["Profissao"], ""));
                    if (occupation.Id <= 0)
                    {
                        occupation.Description = DataConvert.ToString(item["Profissao"], "");
                        occupation.Insert();
                        _messageObserver.SendMessage(
                            String.Format("Importando profissão {0} ", occupation.Description)
                            );

                    }
                    else
                    {
                         _messageObserver.SendMessage(
                            String.Format("Atualizando profissão {0} ", occupation.Description)
                            );
                    }
                }
                catch { }
            }
            GC.Collect();
        }

        /// <summary>
        /// Imports teachers as persons plus employees with the Professor office. The person code is
        /// the numeric form of CodProf plus 200000. Existing persons are updated unless _ignore is
        /// set, and new ones are inserted. The employee record is updated or inserted in both
        /// cases.
        /// </summary>
        private void ImportTeachersFromblue(List<DataObjectRow> blueProfessores)
        {
            Office office = Office.GetByName("Professor");
            long officeId = office.Id;
            foreach (DataObjectRow prof in blueProfessores)
            {
                
                if (!_isRunning)
                    break;
                
                try 
                {

                    long profBlueId = -1;
                    // A CodProf of "12" gives 200012; letters are turned into digits first by
                    // ReplaceToNumber.
                    profBlueId = DataConvert.ToInt64(ReplaceToNumber(prof["CodProf"]), 0) + TEACHER_ADD_CODE;
            
                    Person person = Person.SelectByCode(profBlueId);
                    Employee employee = Employee.GetByPersonId(person.Id);

                    person.Code = profBlueId;
                    
                    person.Address = DataConvert.ToString(prof["EndProf"],"");
                    person.BirthDate = DataConvert.ToDateTime(prof["DtNascProf"]);
                    person.Cep = DataConvert.ToString(prof["CepProf"],"");
                    person.City = DataConvert.ToString(prof["CidadeProf"],"");
                    person.Gender = DataConvert.ToString(prof["SexoProf"],"");
                    person.Mail = DataConvert.ToString(prof["EmailProf"],"");
                    person.Name = DataConvert.ToString(prof["NomeProf"],"");
                    person.Phone = PersonUtil.GetCorrectPhoneNumber(DataConvert.ToString(prof["FoneProf"],""));
                    person.CellPhone = PersonUtil.GetCorrectPhoneNumber(DataConvert.ToString(prof["CelularProf"],""));
                    person.State = DataConvert.ToString(prof["UfProf"]    ,"");
                    employee.OfficeId = officeId;
                    employee.PersonId = person.Id;
                    employee.Commission = 0;
                    
                    if (person.Id > 0)
                    {
                        if (!_ignore)
                        {
                            _messageObserver.SendMessage(
                            String.Format("Atualizando professor {0} {1}", person.Code, person.Name));


                            person.Update();
                        }
                        else
                        {
                            _messageObserver.SendMessage(
                            String.Format("Ignorando professor {0} {1}", person.Code, person.Name));

                        }
                    }
                    else
                    {
                        _messageObserver.SendMessage(
                            String.Format("Importando professor {0} {1}", person.Code, person.Name));

                        person.Insert();
                    }

                    // Set again after the save, because for a new person the Id only exists after
                    // Insert; the value assigned before was 0.
                    employee.PersonId = person.Id;

                    if (employee.Id > 0)
                        employee.Update();
                    else
                        employee.Insert();
                }
                catch { }
            
            }

        }

        /// <summary>
        /// Turns any text into digits: digits are kept, and each other character is replaced by its
        /// character code in decimal. "A12" becomes "6512". A character with a code above 255 makes
        /// Convert.ToByte throw.
        /// </summary>
        private string ReplaceToNumber(Object value)
        {
            String numbs = "1234567890";
            String ret = String.Empty;

            char aux;
            String item = ((object)value).ToString();
            for (int i = 0; i < item.Length; i++)
            {
                aux = item[i];
                if (numbs.IndexOf(aux) >= 0)
                {
                    ret += aux;
                }
                else
                {
                    ret += Convert.ToByte(aux).ToString();
                }
            }

            return ret;
        }

        /// <summary>
        /// Imports current or former pupils as persons and pupils. The registration number is the
        /// person code. Comment lines from mensa are added when the person has none, the phone
        /// numbers get an area code, and the photo is loaded from the source folder. Existing
        /// persons are updated unless _ignore is set, and every pupil is saved with status Normal.
        /// Any row that throws is skipped.
        /// </summary>
        private void ImportPupilsFromBlue
            (
                List<DataObjectRow> blueAlunos,
                List<DataObjectRow> blueAlunoFoto,
                List<DataObjectRow> blueComplementos,
            bool exAluno = false
            )
        {
            long count = 0;

            // Former-pupil tables use the same column names with an X in front, so X is put before
            // every field name read from the row.
            String X = "";
            if (exAluno)
                X = "X";


            foreach (DataObjectRow aluno in blueAlunos)
            {
                if (!_isRunning)
                    break;
                try
                {
                    long code = Convert.ToInt64(aluno[X +"NroMatr"].ToString());

                    Person person = Person.SelectByCode(code);
                    
                    // For an existing person without comments, up to eight non-empty mensa lines
                    // are joined, each ending in a newline.
                    if (person.Comments == String.Empty && person.Id > 0)
                    {

                        List<DataObjectRow> obs = blueComplementos.Where(item => code == DataConvert.ToInt64(item["aluno"])).ToList();
                        if (obs.Count > 0)
                        {
                            String _ref = String.Empty;
                            for (int i = 1; i <= 8; i++)
                            {
                                _ref += (DataConvert.ToString(obs[0]["mensa" + i], "") == String.Empty ? String.Empty
                                            : (DataConvert.ToString(obs[0]["mensa" + i], "") + "\n"));
                            }
                            person.Comments = _ref;
                        }
                    }


                    Pupil pupil = Pupil.GetByPersonId(person.Id);
                    pupil.Status = Constants.PupilStatus.Normal;
                    

                    // Repeats the same fill for any person whose comments are still empty here,
                    // which covers new persons.
                    if (person.Comments == String.Empty)
                    {
                        List<DataObjectRow> mens = blueComplementos.Where(item => code == DataConvert.ToInt64(item["aluno"])).ToList();
                        if (mens.Count > 0)
                        {
                            String _ref = String.Empty;
                            for (int i = 1; i <= 8; i++)
                            {
                                _ref += (DataConvert.ToString(mens[0]["mensa" + i], "") == String.Empty ? String.Empty
                                            : (DataConvert.ToString(mens[0]["mensa" + i], "") + "\n"));
                            }
                            person.Comments =  _ref;
                        }
                    }
                    person.Address = DataConvert.ToString(aluno[X +"Ende"], "");
                    person.BirthDate = DataConvert.ToDateTime(aluno[X +"DtNasc"]);
                    person.Cep = DataConvert.ToString(aluno[X +"Cep"], "");
                    person.City = DataConvert.ToString(aluno[X +"Cidade"], "");
                    person.Cpf = DataConvert.ToString(aluno[X +"Cic"], "");
                    person.FatherName = DataConvert.ToString(aluno[X +"Pai"], "");
                    person.Gender = DataConvert.ToString(aluno[X +"Sexo"], "");
                    person.InitialDate = person.LastUpdateDate = DataConvert.ToDateTime(aluno[X +"DtInic"]);
                    person.Mail = DataConvert.ToString(aluno[X +"Email"], "");
                    person.MotherName = DataConvert.ToString(aluno[X +"Mae"], "");
                    person.Name = String.Format("{0} {1}", (DataConvert.ToString(aluno[X +"Nome"], "")),
                                                 (DataConvert.ToString(aluno[X +"Sobrenome"], "")));

                    String phone = DataConvert.ToString(aluno[X +"Fone"], "");
                    String ddd = DataConvert.ToString(aluno[X +"DDD"], "");
                    // An empty or "41" area code becomes 41. Any other code has every zero
                    // removed, so "011" becomes "11".
                    if (ddd != "41" && ddd != string.Empty)
                        ddd = (Convert.ToString(aluno[X +"DDD"])).Replace("0", "");
                    else
                        ddd = "41";
                    

                    if (phone.Length > 0)
                    {
                        person.Phone = PersonUtil.GetCorrectPhoneNumber((ddd + phone).Trim());
                    }

                    String cell = DataConvert.ToString(aluno[X +"Celular"], "");
                    if (cell.Length > 0)
                    {
                        person.CellPhone = PersonUtil.GetCorrectPhoneNumber((ddd + cell).Trim());
                    }

                    Image picture = null;
                    try
                    {
                        // Finds the photo row for this pupil, keeps only the file name after the
                        // last backslash and loads it from the source folder. Any failure, such as
                        // no photo row, leaves the picture null.
                        string[] nomeArquivo = blueAlunoFoto.Find(x => ((object)x[X +"Codigo"]).ToString() == ((object)aluno[X +"NroMatr"]).ToString())[X +"Nome"].ToString().Split('\\');
                        string file = nomeArquivo[nomeArquivo.Length - 1];
                        if (file != string.Empty)
                        {
                            // Scales the photo to exactly 320 by 240 pixels.
                            picture = resizeImage(Bitmap.FromFile(_blueFolder + "\\" + file), new Size(320, 240));
                        }
                    }
                    catch (Exception)
                    {}

                    person.Rg = DataConvert.ToString(aluno[X +"Rg"], "");
                    person.State = DataConvert.ToString(aluno[X +"Uf"], "");
                    person.Code = Convert.ToInt64(aluno[X +"NroMatr"]);

                    // A person Id above zero means the code was found.
                    if (person.Id > 0)
                    {
                        if (!_ignore)
                        {
                            _messageObserver.SendMessage(String.Format("{0:d4} Atualizando aluno {1} {2}", count++, person.Code, person.Name));
                            person.Update();
                        }
                        else
                        {
                            _messageObserver.SendMessage(String.Format("{0:d4} Ignorando aluno {1} {2}", count++, person.Code, person.Name));
                        }
                    }
                    else
                    {
                        _messageObserver.SendMessage(String.Format("{0:d4} Importando aluno {1} {2}", count++, person.Code, person.Name));
                        person.Insert();
                    }

                    // Runs after the person is saved, so a new person already has an Id.
                    PersonPicture.SetPicture(person.Id, picture);
                    pupil.PersonId = person.Id;



                    if (pupil.Id > 0)
                    {
                        pupil.Update();
                    }
                    else
                    {
                        pupil.Insert();
                    }
                }
                catch { }
            }
        }
        /// <summary>
        /// Clears the run flag so the running import loops stop at their next row and Sincronize
        /// skips the remaining sections; the observer is told at once when one is set.
        /// </summary>
        public void Stop()
        {
            _isRunning = false;
            if (_messageObserver != null)
            {
                _messageObserver.IsRunning = false;
            }
        }
        /// <summary>
        /// Returns the configuration form, whose folder and section flags drive Sincronize.
        /// </summary>
        public Form ConfigForm
        {
            get
            {
                return _config;
            }
        }

        /// <summary>
        /// Reads the first record of every letters-only .db table in the source folder and shows a
        /// message box naming the table and field for each DateTime field equal to a fixed date. It
        /// returns an empty string.
        /// </summary>
        private String FindTableFields(String fieldName)
        {
            Regex reg;
            Match regMatch;
            foreach (String file in Directory.GetFiles(_blueFolder, "*.db"))
            {
                // The pattern takes the table name from a file name made only of lower-case
                // letters; names containing digits or other characters are passed over.
                reg = new Regex(@"\\(?<value>[a-z]+)\.db");
                regMatch = reg.Match(file.ToLower());

                if (regMatch.Success)
                {
                    List<ParadoxRecord> row = ReadParadoxTable(_blueFolder, regMatch.Groups["value"].Value);
                    
                    if (row.Count > 0)
                    {
                        ParadoxTable table = row[0].Table as ParadoxTable;
                        foreach (String field in table.FieldNames)
                        {
                            try {
                                if ((row[0][field]) is DateTime && DataConvert.ToDateTime(row[0][field]) == new DateTime(2014,6,10))
                                {
                                    
                                    MessageBox.Show(regMatch.Groups["value"].Value + "   " + field);
                                }
                            }
                            catch 
                            {
                            }
                        }
                    }
                }
            }

            return String.Empty;
            
        }

        /// <summary>
        /// Reads every letters-only .db table in the source folder and shows a message box naming
        /// the table and field for each DateTime value later than a fixed cutoff, one box per
        /// matching value. It returns an empty string.
        /// </summary>
        private String FindValue(String fieldValue, String tableName)
        {
            tableName = "planmes";
            Regex reg;
            Match regMatch;
            foreach (String file in Directory.GetFiles(_blueFolder, "*.db"))
            {
                reg = new Regex(@"\\(?<value>[a-z]+)\.db");
                regMatch = reg.Match(file.ToLower());

                if (regMatch.Success)
                {
                    List<ParadoxRecord> row = ReadParadoxTable(_blueFolder, regMatch.Groups["value"].Value);
                    DateTime dt = new DateTime(2014, 5, 01);
                    foreach (ParadoxRecord item in row)
                    {
                        ParadoxTable table = item.Table as ParadoxTable;

                        foreach (String field in table.FieldNames)
                        {
                            try
                            {
                                if ((item[field]) is DateTime && DataConvert.ToDateTime(item[field]) > dt)
                                {

                                    MessageBox.Show(regMatch.Groups["value"].Value + "   " + field);
                                }
                            }
                            catch
                            {
                            }
                        }
                    }

                }
            }

            return String.Empty;

        }
        /// <summary>
        /// Creates the directory when missing, then reads every letters-only table through
        /// ConvertToDataObjectRow with a null observer and walks each row's fields. It returns an
        /// empty string.
        /// </summary>
        private String Procura(String directory)
        {
            if (!Directory.Exists(directory))
                Directory.CreateDirectory(directory);


            Regex reg;
            Match regMatch;

            foreach (String file in Directory.GetFiles(_blueFolder, "*.db"))
            {
                reg = new Regex(@"\\(?<value>[a-z]+)\.db");
                regMatch = reg.Match(file.ToLower());

                DateTime data = new DateTime(2014,10,21);

                if (regMatch.Success)
                {
                    List<DataObjectRow> row = ConvertToDataObjectRow(ReadParadoxTable(_blueFolder, regMatch.Groups["value"].Value),null);

                    foreach (DataObjectRow item in row)
                    {
                        foreach (String field in item.Keys)
                        {
                            if ((item[field]) is DateTime && DataConvert.ToDateTime(item[field]) == data && item["aluno"] != null)
                            {
                                Int64 mat = DataConvert.ToInt64(item["aluno"]);
                            }
                        }

                    }
                }
                
            }

            return String.Empty;
        }

        /// <summary>
        /// Writes one text file per non-empty letters-only table into the directory, creating it
        /// when missing. Each line gives a field name and the .NET type of that field's value in
        /// the table's first record.
        /// </summary>
        private String CreateModel(String directory)
        {

            if (!Directory.Exists(directory))
                Directory.CreateDirectory(directory);
            


            Regex reg;
            Match regMatch;
            foreach (String file in Directory.GetFiles(_blueFolder, "*.db"))
            {
                reg = new Regex(@"\\(?<value>[a-z]+)\.db");
                regMatch = reg.Match(file.ToLower());

                if (regMatch.Success)
                {
                    List<ParadoxRecord> row = ReadParadoxTable(_blueFolder, regMatch.Groups["value"].Value);

                    if (row.Count > 0)
                    {
                        using (TextWriter tw = File.CreateText(directory + "\\" + regMatch.Groups["value"].Value + ".txt"))
                        {
                            ParadoxTable table = row[0].Table as ParadoxTable;
                            foreach (String field in table.FieldNames)
                            {
                                try
                                {
                                    // Fields whose value throws or is null are left out of the
                                    // file.
                                    tw.WriteLine(field + "  Tipo: " + ((object)row[0][field]).GetType().ToString());
                                }
                                catch { }
                            }
                            tw.Close();
                        }
                    }
                }
            }

            return String.Empty;

        }
        
        /// <summary>
        /// Returns a new bitmap scaled to exactly the given size; aspect ratio is not kept.
        /// </summary>
        public static System.Drawing.Image resizeImage(System.Drawing.Image imgToResize, Size size)
        {
            return (Image)(new Bitmap(imgToResize, size));
        }

        /// <summary>
        /// Inserts each source muscle group under its formatted name unless a group with that name
        /// exists.
        /// </summary>
        private void ImportGroupMuscle(List<DataObjectRow> grupomuscularRows)
        {
            foreach (DataObjectRow item in grupomuscularRows)
            {
                if (!_isRunning)
                    break;

                String itemName = DataObject.GetStringDefaultFormat(((object)item["grupo"]).ToString());

                if (GroupMuscle.SelectByName(itemName).Count == 0)
                {
                    new GroupMuscle {Name=itemName }.Insert();
                    _messageObserver.SendMessage("Importando Grupo Muscular :" + itemName);
                }
                else
                {
                    _messageObserver.SendMessage("Ignorando Grupo Muscular :" + itemName);
                }


            }
           
        }
        
        /// <summary>
        /// Inserts each source exercise under its formatted name unless an exercise with that name
        /// exists. Its muscle group comes from the first relation row for the exercise code.
        /// Exercises without a relation go to a group named "-", which is created once when needed.
        /// </summary>
        private void ImportExercises(
                                        List<DataObjectRow> exerciciosRows,
                                        List<DataObjectRow> gruposMuscularesRows,
                                        List<DataObjectRow> relExeciciosGruposMuscularesRows
        )
        {
            String itemName;
            foreach (DataObjectRow item in exerciciosRows)
            {
                if (!_isRunning)
                    break;

                itemName = DataObject.GetStringDefaultFormat(((object)item["descricao"]).ToString());
                if (Exercise.SelectByName(itemName).Count == 0)
                {
                    List<DataObjectRow> radItem = relExeciciosGruposMuscularesRows.Where(x => ((object)x["exercicio"]).ToString() == ((object)item["codigo"]).ToString()).ToList();
                    GroupMuscle gmItem = null;
                    if (radItem.Count > 0)
                    {
                        gmItem = GetGroupMuscle(((object)radItem[0]["grupo"]).ToString(), gruposMuscularesRows);
                    }
                    else
                    {
                        List<GroupMuscle> lgm = GroupMuscle.SelectByName("-");
                        if (lgm.Count > 0)
                        {
                            gmItem = lgm[0];
                        }
                        else
                        {
                            
                            gmItem = new GroupMuscle {Name="-" };
                            gmItem.Insert();
                        }
                    }

                    new Exercise
                    {
                        GroupMuscleID = gmItem.Id,
                        Name = itemName
                    }.Insert();
                    _messageObserver.SendMessage("Importando Exercicio :" + itemName);
                }
                else
                {

                    _messageObserver.SendMessage("Ignorando Exercicio :" + itemName);
                }


            }
        }

        /// <summary>
        /// Inserts each source program as an exercise under the "Aeróbicos" group, creating the
        /// group when needed. Names that already exist are reported and skipped.
        /// </summary>
        private void ImportExercisesLocais(
                                List<DataObjectRow> locaisRows,
                                List<DataObjectRow> gruposMuscularesRows,
                                List<DataObjectRow> relExeciciosGruposMuscularesRows
        )
        {
            
            String itemName;
            foreach (DataObjectRow item in locaisRows)
            {
                if (!_isRunning)
                    break;

                itemName = DataObject.GetStringDefaultFormat(((object)item["descricao"]).ToString());
                if (Exercise.SelectByName(itemName).Count == 0)
                {
                    List<GroupMuscle> gml = GroupMuscle.SelectByName("Aeróbicos");
                    GroupMuscle gm = null;
                    if (gml.Count == 0)
                    {
                        gm = new GroupMuscle {Name= "Aeróbicos" };
                        gm.Insert();
                    }
                    else
                    {
                        gm = gml[0];
                    }

                    new Exercise { GroupMuscleID = gm.Id, Name = itemName }.Insert();
                    _messageObserver.SendMessage("Importando Exercicio :" + itemName);
                }
                else
                {

                    _messageObserver.SendMessage("Ignorando Exercicio :" + itemName);
                }
            }
        }
        /// <summary>
        /// Returns the muscle group with the formatted name of the source group whose codigo
        /// matches, inserting it when no group has that name.
        /// </summary>
        private GroupMuscle GetGroupMuscle(String grupoMuscularId, List<DataObjectRow> gruposMuscularesRows)
        {
            List<DataObjectRow> grupoMuscular = gruposMuscularesRows.Where(x => ((object)x["codigo"]).ToString() == grupoMuscularId.ToString()).ToList();            
            String itemName = DataObject.GetStringDefaultFormat(((object)grupoMuscular[0]["grupo"]).ToString()); 

            if (GroupMuscle.SelectByName(itemName).Count == 0)
            {
                GroupMuscle gm = new GroupMuscle {Name = itemName };
                gm.Insert();
                return gm;
            }
            
            return GroupMuscle.SelectByName(itemName)[0];
            
            
        }

        /// <summary>
        /// Imports each training prescription as a Fiche for the pupil whose person code is its
        /// aluno. A fiche with the same start date and sheet name is skipped. Otherwise the fiche
        /// is inserted with one training per session letter. Weight exercises from prescrymovimento
        /// and aerobic exercises from the local prescription rows are attached, and each training's
        /// exercises are numbered 1 to n. A failing prescription sends an error message and the
        /// loop moves on.
        /// </summary>
        private void ImportFiches(List<DataObjectRow> prescricaoRows,
                                    List<DataObjectRow> movimentoRows,
                                    List<DataObjectRow> preTreinosRows,
                                    List<DataObjectRow> localRows,
                                    List<DataObjectRow> alunosRows,
                                    List<DataObjectRow> exerciciosRows,
                                    List<DataObjectRow> grupomuscularRows)
        {
            foreach (DataObjectRow presc in prescricaoRows)
            {
                if (!_isRunning)
                    break;

                try
                {
                    long idAluno = DataConvert.ToInt64(presc["aluno"]);


                    List<DataObjectRow> aluno = alunosRows.Where(x => DataConvert.ToInt64(x["Nromatr"],0) == idAluno).ToList<DataObjectRow>();
                    String nomeAluno = String.Empty;
                    if (aluno.Count > 0 && idAluno > 0)
                        nomeAluno = DataObject.GetStringDefaultFormat(((object)aluno[0]["nome"]).ToString());

                    Person pessoaAluno = Person.SelectByCode(PUPIL_ADD_CODE + idAluno);
                    long alunoId = 0;
                    alunoId = pessoaAluno.Id;
                    Fiche fiche = null;

                    // When no pupil is found, the duplicate check runs against the default fiche
                    // list.
                    Pupil pupil = Pupil.SelectByPerson(alunoId);

                    List<Fiche> fichelist = new List<Fiche>();

                    if (pupil != null)
                        fichelist = Fiche.SelectByPupil(pupil.Id);
                    else
                        fichelist = Fiche.SelectDefaultFicheList();

                    DateTime initialDate = DataConvert.ToDateTime(presc["DtLancto"]);

                    // A fiche with the same start date and sheet name counts as already imported.
                    if (!fichelist.Any(x => x.InitialDate == initialDate && x.Name == DataConvert.ToString(presc["nomeficha"],"")))
                    {

                        _messageObserver.SendMessage("Importando Ficha de :" + pessoaAluno.Name);
                        // Expiry starts two months after the posting date and is then capped at 42
                        // days after the start. A start on the 10th of one month gives an expiry
                        // 42 days later, not two months later.
                        DateTime expirationDate = initialDate.AddMonths(2);

                        if (expirationDate == DateTime.MinValue)
                            expirationDate = DateTime.MaxValue;

                        // A future start is moved to now; the expiry was already computed from the
                        // original date and is capped against the new one.
                        if (initialDate > DateTime.Now)
                            initialDate = DateTime.Now;

                        if (expirationDate > initialDate.AddDays(42))
                            expirationDate = initialDate.AddDays(42);



                        fiche = new Fiche
                                    {
                                        LastTrainingData = initialDate,
                                        InitialDate = initialDate,
                                        Comment = DataConvert.ToString(presc["Observacoes"], ""),
                                        ExpirationDate = expirationDate,
                                        SessionMax = DataConvert.ToInt32(presc["TotalSessoes"], 0),
                                        SessionCount = DataConvert.ToInt32(presc["REALIZADAS"], 0)
                                    };
                        if (pupil != null)
                        {
                            DateTime last = DateTime.MinValue;
                            fiche.PupilId = pupil.Id;
                            List<Fiche> ficheInterna = Fiche.SelectByPupil(pupil.Id);
                            if (ficheInterna.Any())
                            {
                                last = ficheInterna.Max(x => x.InitialDate);
                            }


                            // A sheet older than the pupil's newest existing sheet is stored as
                            // already expired. A newer one expires every still-active sheet of the
                            // pupil and runs for six months, replacing the 42-day cap.
                            if (fiche.InitialDate < last)
                            {
                                fiche.ExpirationDate = DateTime.Now;
                            }
                            else
                            {
                                 
                                ficheInterna.
                                    Where(x=>x.ExpirationDate > DateTime.Now).ToList().
                                    ForEach(x=>{x.ExpirationDate = DateTime.Now;x.Update();});

                                fiche.ExpirationDate = fiche.InitialDate.AddMonths(6);
                            }

                            


                        }

                        fiche.Insert();
                        IEnumerable<DataObjectRow> exercicios = movimentoRows.Where(x => x["NroPrescricao"].Equals(presc["NroPrescricao"]));
                        List<Training> treinos = new List<Training>();

                        foreach (var grouping in exercicios.GroupBy(x => new {DiaTreino = TrainningNumberToChar(DataConvert.ToString(x["Sessao"],"")), TodosDias ="N" }))
                        {
                            Training treino = new Training
                            {
                                FicheId = fiche.Id,
                                Name = grouping.Key.DiaTreino.ToString(),
                                TrainingType = (grouping.Key.TodosDias.ToString() == "N" ? Constants.TraningType.Training : Constants.TraningType.BeforeTraining)
                            };
                            treino.Insert();
                            treinos.Add(treino);

                        }


                        //Inserindo os exercicios comuns
                        foreach (DataObjectRow exercicio in exercicios)
                        {
                            try
                            {
                                // Each exercise goes into the training whose name matches its
                                // session letter. A failure here or below skips only that
                                // exercise.
                                Training trein = treinos.First(x => x.Name == TrainningNumberToChar(DataConvert.ToString(exercicio["Sessao"], "")) && (x.TrainingType == Constants.TraningType.Training ? "N" : "S") == "N");

                                // The source exercise row is found by code, and its description
                                // must match a stored exercise name.
                                DataObjectRow grupoMuscular = exerciciosRows.FirstOrDefault(x => DataConvert.ToString(x["Codigo"], "") == DataConvert.ToString(exercicio["Exercicio"], ""));
                                if (grupoMuscular != null)
                                {
                                    Exercise exerc = Exercise.SelectByName(DataConvert.ToString(grupoMuscular["descricao"], ""))[0];

                                    RelExerciseTraining rel = new RelExerciseTraining();
                                    rel.TrainingId = trein.Id;
                                    rel.ExerciseId = exerc.Id;
                                    rel.ExerciseOrder = DataConvert.ToInt32(exercicio["OrdemSessao"], 0);
                                    // Series and repetitions are joined with any " ." removed, so
                                    // series "3" and repeticao "12 ." give "3x 12".
                                    rel.ExerciseRepeat = DataConvert.ToString(exercicio["series"], "") + "x " + DataConvert.ToString(exercicio["repeticao"], "").Replace(" .", "");
                                    rel.ExerciseLoad = DataConvert.ToString(exercicio["carga"], "").Replace(" .", "");
                                    // The position, in parentheses, takes the place of the
                                    // free-text observation whenever it is present.
                                    rel.Observations = 
                                        (DataConvert.ToString(exercicio["posicao"], "") != String.Empty) 
                                        ? "(" + DataConvert.ToString(exercicio["posicao"], "") + ")"
                                        : DataConvert.ToString(exercicio["observacao"], "");
                                    
                                    rel.EquipmentId = 0;

                                    rel.Insert();
                                }
                            }
                            catch { }
                        }




                        //Inserindo os exerciciso aerobicos
                        List<DataObjectRow> preTreinos = preTreinosRows.Where(x => x["NroPrescricao"].Equals(presc["NroPrescricao"])).ToList();

                        // Aerobic rows join the training of their session. Rows whose session has
                        // no training, or whose program is not a stored exercise, are dropped.
                        foreach (DataObjectRow exercicio in preTreinos)
                        {
                            Training trein = treinos.FirstOrDefault(x => x.Name == TrainningNumberToChar(DataConvert.ToString(exercicio["Sessao"], "")) && (x.TrainingType == Constants.TraningType.Training ? "N" : "S") == "N");
                            if (trein != null)
                            {
                                DataObjectRow local = localRows.FirstOrDefault(x => DataConvert.ToString(x["codigo"], "") == DataConvert.ToString(exercicio["programa"], ""));
                                Exercise exerc = local == null ? null : Exercise.SelectByName(DataObject.GetStringDefaultFormat(((object)local["descricao"]).ToString())).FirstOrDefault();
                                if (exerc != null)
                                {
                                
                                    // An order of -10 puts aerobic work before every regular
                                    // exercise when the orders are renumbered below. The
                                    // observations carry the two heart-rate values.
                                    new RelExerciseTraining
                                    {
                                        TrainingId = trein.Id,
                                        ExerciseId = exerc.Id,
                                        ExerciseOrder = DataConvert.ToInt32(-10, 0),
                                        ExerciseRepeat = DataConvert.ToString(exercicio["minuto"], "") + "min",
                                        ExerciseLoad = DataConvert.ToString(exercicio["carga"], "").Replace(" .", ""),
                                        Observations = " FCM:" + DataConvert.ToString(exercicio["fcm"], "") +
                                                            " FCMA:" + DataConvert.ToString(exercicio["fcma"], ""),
                                        EquipmentId = 0

                                    }.Insert();
                                }
                            }
                        }

                        // Renumbers each training's exercises by their current order, so orders
                        // -10, 2 and 5 become 1, 2 and 3.
                        Training.GetFromFiche(fiche.Id).ForEach(x=>
                        {
                            int order = 1;
                            RelExerciseTraining.GetFromTraining(x.Id).OrderBy(z =>z.ExerciseOrder).ToList().ForEach(y=>
                            {
                                y.ExerciseOrder = order++;
                                y.Update();
                            });
                        });
                    }
                    else
                    {
                        _messageObserver.SendMessage("Ignorando Ficha de :" + pessoaAluno.Name);
                    }
                }
                catch
                {
                    // Raised after fiche.Insert, the fiche remains with whatever trainings were
                    // already saved.
                    _messageObserver.SendMessage("Erro de importação");
                }

            }
        }
        /// <summary>
        /// Maps session numbers 1 to 6 to letters A to F. Any other text, including an empty one,
        /// gives "X", so all such sessions fall into one training.
        /// </summary>
        private String TrainningNumberToChar(String number)
        {
                switch (number)
                {
                    case "1": return "A";
                    case "2": return "B";
                    case "3": return "C";
                    case "4": return "D";
                    case "5": return "E";
                    case "6": return "F";
                }

                return "X";
        }




    }
}
