/*
 * Reads a tab-separated text file whose path comes from the configuration form, turns each row
 * into a physical assessment for an existing pupil, and inserts it unless that pupil already has
 * one on the same date. Sincronize loads every non-blank line into memory first, then imports the
 * rows one at a time, checking the shared _isRunning flag between rows so that Stop can end the
 * loop early. Each accepted row fills a PhysicalAssessmentModel from fixed column positions, runs
 * PhysicalAssessmentCalc over it, serializes the model to XML and stores those bytes in the record
 * before inserting it. Progress and skip notices go to the observer given to Sincronize.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Models.PhysicalAssessment;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.GeneralData;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.Shared;
using Caldazo.Academy.Lib.Util;
using Caldazo.Interaction.Lib.Interaction.Models;
using Bridevan.Biblioteca.DatabaseLib.Util;
using ControlsLib.ZipCode;

namespace Anthropo
{
    public class AnthropoImporter : SingletonPattern<AnthropoImporter>, IImporterInterface
    {
        /// <summary>
        /// Created with an empty string; its DatabaseName is read as the path of the input file,
        /// not as a database name.
        /// </summary>
        private readonly ConfigForm _config = new ConfigForm("");
        /// <summary>
        /// Kept from the latest Sincronize call so that Stop can also clear the observer's
        /// IsRunning.
        /// </summary>
        private IMessageObserver _messageObserver;
        /// <summary>
        /// Guards against a second Sincronize starting while one runs, and doubles as the cancel
        /// flag checked between rows.
        /// </summary>
        private bool _isRunning;

        /// <summary>
        /// Always returns the same form instance, so the settings entered there are the ones
        /// Sincronize reads.
        /// </summary>
        public Form ConfigForm
        {
            get { return _config; }
        }

        /// <summary>
        /// The observer is stored before the running check, so even a call that is turned away
        /// replaces the observer that Stop will notify.
        /// </summary>
        public void Sincronize(IMessageObserver messageObserver)
        {
            _messageObserver = messageObserver;
            if(_isRunning)
                return;
            _isRunning = true;
            // The finally block resets the flag even when reading or importing throws, so a later
            // call can start again.
            try
            {

            var databaseName = _config.DatabaseName;
            var dataimportAll = new List<string[]>();
            // Encoding.Default decodes the file with the system's default code page.
            TextReader textReader = new StreamReader(databaseName, Encoding.Default);
            var linha = String.Empty;
            // The whole file is read before any row is imported, so cancelling has no effect until
            // the reading has finished.
            while ((linha = textReader.ReadLine()) != null)
            {
                linha = linha.Trim();
                // Blank and whitespace-only lines are dropped; every other line becomes one array
                // of fields, indexed from 0.
                if (linha != String.Empty)
                    dataimportAll.Add(linha.Split('\t'));
            }
            foreach (var dataimport in dataimportAll)
            {
                // Checked before each row: after Stop, the row in progress still finishes and no
                // further rows are imported.
                if(!_isRunning)
                    break;
                ImportPhysicalAssessment(dataimport, messageObserver);
            }
            }
            finally
            {
                _isRunning = false;
            }
        }

        /// <summary>
        /// Returns without any message on short rows, non-positive pupil codes and unknown pupils;
        /// only the date check further down reports a skip.
        /// </summary>
        private void ImportPhysicalAssessment(string[] dataimport, IMessageObserver messageObserver)
        {
            // Index 103 is the highest field read below, so shorter rows are dropped rather than
            // failing on an index.
            if(dataimport.Length < 104)
                return;

            // Primeiramente procura pelo cadastro do aluno
            var pupilCode = DataConvert.ToInt64(dataimport[3], 0);
            // Field 3 holds the pupil code; a code of zero or less ends the row here.
            if(pupilCode <= 0)
                return;
            var pupil = Pupil.GetByCode(pupilCode);
            // An Id of 0 is taken to mean that no pupil has this code.
            if(pupil.Id == 0)
                return;

            //Obtendo a data da avaliação
            var physicalAssessmentDate = DataConvert.ToDateTime(dataimport[4]);
            // Field 4 is the assessment date and field 5 the birth date; the birth date is used
            // only to work out the age.
            var birdthDate = DataConvert.ToDateTime(dataimport[5]);

            // obtendo as informações de nome
            var person = Person.SelectByCode(pupilCode);

            // Idade
            var personAge = 0;
            // Any exception from AgeUtil is swallowed and the age stays 0, so a bad birth date
            // does not stop the import.
            try
            {
                var age = new AgeUtil(birdthDate, physicalAssessmentDate);
                personAge = age.Years;
            }
            catch
            {
            }

            // Verificando se a avaliação ja foi feita nesta data
            var physicalAssessment = new PhysicalAssessment
                                         {
                                             PupilId = pupil.Id,
                                             PhysicalAssessmentDate = physicalAssessmentDate,
                                             NextDate = physicalAssessmentDate.AddMonths(3),
                                             PhysicalAssessmentType = (short) Constants.PhysicalAssessmentType.PreSaude
                                         };
            var allPhysicalAssessment = PhysicalAssessment.SelectByPupil(pupil.Id);
            // The check compares full DateTime values, time of day included. A pupil with no
            // assessments always passes, because All returns true on an empty sequence.
            if (allPhysicalAssessment.All(item => item.PhysicalAssessmentDate != physicalAssessment.PhysicalAssessmentDate))
            {
                messageObserver.SendMessage(String.Format("Importando avaliação feita em {0:dd/MM/yyyy} de {1}", physicalAssessment.PhysicalAssessmentDate, person.Name));

                var model = new PhysicalAssessmentModel();
                // The BMI part is marked New before any of its values are set.
                model.AnthropometryGroup.Imc.ModelState = ModelStates.New;
                // Cabeçalho
                model.GeneralData.Name = person.Name;
                // Trabalho
                model.GeneralData.PersonOccupation = DataConvert.ToString(dataimport[9], "");
                // Objetivos
                model.GeneralData.Objectives = new[]
                                                    {
                                                        new ObjectiveModel
                                                            {
                                                                // Field 15 becomes the only objective.
                                                                Objective = DataConvert.ToString(dataimport[15], ""),
                                                                ModelState = ModelStates.New
                                                            }
                                                    };
                // Professor
                var teacher = DataConvert.ToString(dataimport[1], ""); 
                // The teacher is matched by the name in field 1. Only the first person returned is
                // used, and EmployeeId stays 0 when nobody matches.
                var employees = Person.SelectByName(teacher);
                var employeeId = 0L;
                if(employees.Any())
                    employeeId = Employee.GetByPersonId(employees[0].Id).Id;
                model.GeneralData.Teacher = new TeacherModel
                                         {
                                             Description = teacher,
                                             EmployeeId = employeeId,
                                             ModelState = ModelStates.New
                                         };
                // Data da avaliação
                model.GeneralData.AssessmentDates = new AssessmentDatesModel
                                                        {
                                                            ModelState = ModelStates.New,
                                                            AssessmentDate = physicalAssessmentDate,
                                                            NextAssessmentDate = physicalAssessmentDate.AddMonths(3)
                                                        };
                // pressão
                model.GeneralData.BloodPressure = new IcBloodPressureModel
                                                      {
                                                          Systolic = DataConvert.ToInt32(dataimport[74], 0),
                                                          Diastolic = DataConvert.ToInt32(dataimport[75], 0),
                                                          HeartRate = DataConvert.ToInt32(dataimport[76], 0),
                                                          ModelState = ModelStates.New
                                                      };

                // Simples Partes
                // Massa
                model.AnthropometryGroup.Imc.Stature = DataConvert.ToDecimal(dataimport[78], 0, int.MaxValue);
                // Stature comes from field 78 and mass from field 79; 0 and int.MaxValue are
                // passed to DataConvert together with each value.
                model.AnthropometryGroup.Imc.Mass = DataConvert.ToDecimal(dataimport[79], 0, int.MaxValue);

                // Anos
                model.GeneralData.Years = personAge;
                // The age is 0 here when AgeUtil failed.
                model.GeneralData.ModelState = ModelStates.New;

                //Skinfolds
                model.AnthropometryGroup.Skinfolds.Subscapularis = DataConvert.ToDecimal(dataimport[80], 0, int.MaxValue);
                // Skinfolds take consecutive fields 80 to 88, in the order of the assignments.
                model.AnthropometryGroup.Skinfolds.Triceps = DataConvert.ToDecimal(dataimport[81], 0, int.MaxValue);
                model.AnthropometryGroup.Skinfolds.Biceps = DataConvert.ToDecimal(dataimport[82], 0, int.MaxValue);
                model.AnthropometryGroup.Skinfolds.PectoralChest = DataConvert.ToDecimal(dataimport[83], 0, int.MaxValue);
                model.AnthropometryGroup.Skinfolds.Axillary = DataConvert.ToDecimal(dataimport[84], 0, int.MaxValue);
                model.AnthropometryGroup.Skinfolds.Abdominal = DataConvert.ToDecimal(dataimport[85], 0, int.MaxValue);
                model.AnthropometryGroup.Skinfolds.Suprailiac = DataConvert.ToDecimal(dataimport[86], 0, int.MaxValue);
                model.AnthropometryGroup.Skinfolds.ThighSkinfold = DataConvert.ToDecimal(dataimport[87], 0, int.MaxValue);
                model.AnthropometryGroup.Skinfolds.CalfSkinfold = DataConvert.ToDecimal(dataimport[88], 0, int.MaxValue);

                // Duplas partes
                model.AnthropometryGroup.DoubleParts.ModelState = ModelStates.New;

                // Antebraço
                model.AnthropometryGroup.DoubleParts.ForeArmCircumference.Left = DataConvert.ToDecimal(dataimport[89], 0, int.MaxValue);
                // The columns are interleaved: the left forearm comes from field 89 and the right
                // from 92, while the arm uses 93 and 90. Field 91 is never read.
                model.AnthropometryGroup.DoubleParts.ForeArmCircumference.Right = DataConvert.ToDecimal(dataimport[92], 0, int.MaxValue);
                // Complete is called only after both sides are set, because it derives all its
                // values from them.
                Complete(model.AnthropometryGroup.DoubleParts.ForeArmCircumference);
                model.AnthropometryGroup.DoubleParts.ForeArmCircumference.ModelState = ModelStates.New;

                // Braço
                model.AnthropometryGroup.DoubleParts.ArmCircumference.Left = DataConvert.ToDecimal(dataimport[93], 0, int.MaxValue);
                model.AnthropometryGroup.DoubleParts.ArmCircumference.Right = DataConvert.ToDecimal(dataimport[90], 0, int.MaxValue);
                Complete(model.AnthropometryGroup.DoubleParts.ArmCircumference);
                model.AnthropometryGroup.DoubleParts.ArmCircumference.ModelState = ModelStates.New;

                // Partes simples
                model.AnthropometryGroup.SimpleParts.Chest = DataConvert.ToDecimal(dataimport[94], 0, int.MaxValue);
                model.AnthropometryGroup.SimpleParts.ModelState = ModelStates.New;
                model.AnthropometryGroup.SimpleParts.Waist = DataConvert.ToDecimal(dataimport[95], 0, int.MaxValue);
                model.AnthropometryGroup.SimpleParts.ModelState = ModelStates.New;
                model.AnthropometryGroup.SimpleParts.Abdomen = DataConvert.ToDecimal(dataimport[96], 0, int.MaxValue);
                model.AnthropometryGroup.SimpleParts.Hip = DataConvert.ToDecimal(dataimport[97], 0, int.MaxValue);

                // Coxa
                model.AnthropometryGroup.DoubleParts.ThighCircumference.Left = DataConvert.ToDecimal(dataimport[98], 0, int.MaxValue);
                model.AnthropometryGroup.DoubleParts.ThighCircumference.Right = DataConvert.ToDecimal(dataimport[99], 0, int.MaxValue);
                // Thigh and calf take plain left/right pairs: 98/99 and 100/101.
                Complete(model.AnthropometryGroup.DoubleParts.ThighCircumference);
                model.AnthropometryGroup.DoubleParts.ThighCircumference.ModelState = ModelStates.New;

                // Panturrilha
                model.AnthropometryGroup.DoubleParts.CalfCircumference.Left = DataConvert.ToDecimal(dataimport[100], 0, int.MaxValue);
                model.AnthropometryGroup.DoubleParts.CalfCircumference.Right = DataConvert.ToDecimal(dataimport[101], 0, int.MaxValue);
                Complete(model.AnthropometryGroup.DoubleParts.CalfCircumference);
                model.AnthropometryGroup.DoubleParts.CalfCircumference.ModelState = ModelStates.New;

                // Partes simples
                model.AnthropometryGroup.SimpleParts.Humerus = DataConvert.ToDecimal(dataimport[102], 0, int.MaxValue);
                // Fields 102 and 103 are the last ones read, which is where the 104-field minimum
                // comes from.
                model.AnthropometryGroup.SimpleParts.Femur = DataConvert.ToDecimal(dataimport[103], 0, int.MaxValue);

                // Protocolo
                model.AnthropometryGroup.Protocol = new ProtocolModel();
                // Every imported assessment uses the Petroski four-fold body density protocol and
                // an ideal weight based on percent fat.
                model.AnthropometryGroup.Protocol.BodyDensity = BodyDensity.PETROSKI_FOUR_FOLDS;
                model.AnthropometryGroup.Protocol.ModelState = ModelStates.New;
                model.AnthropometryGroup.Protocol.IdealWeightBased = IdealWeightBased.PercentFatIdeal;

                // Calculando
                var calc = new PhysicalAssessmentCalc();
                // The calculation receives the model after every measurement and the protocol have
                // been filled in.
                calc.Calc(model);

                // Serializando
                var stream = new MemoryStream();
                try
                {
                    var serializer = new XmlSerializer(model.GetType());
                    serializer.Serialize(XmlWriter.Create(stream), model);
                    // The stored data is the XML form of the whole model, produced with the
                    // model's runtime type.
                    physicalAssessment.PhysicalAssessmentData = stream.ToArray();
                }
                finally
                {
                    if (stream != null)
                        stream.Dispose();
                }

                // Gravando
                physicalAssessment.Insert();
            }
            else
                messageObserver.SendMessage(String.Format("Ignorando avaliação feita em {0:dd/MM/yyyy} de {1}", physicalAssessment.PhysicalAssessmentDate, person.Name));
        }

        /// <summary>
        /// Fills in the derived values of a circumference from its two sides. For example, Left 30
        /// and Right 32 give Average 31, Difference 2, and the description "Direita: 32
        /// Esquerda: 30    Diferença: 2 Média: 31".
        /// </summary>
        private void Complete(CircumferenceModel model)
        {
            model.Average = (model.Left + model.Right)/2;
            model.Difference = Math.Abs(model.Left - model.Right);
            model.Description = "Direita: " + model.Right + "    Esquerda: " + model.Left + "    Diferença: " +
                                model.Difference + " Média: " + model.Average;
        }

        /// <summary>
        /// Only clears flags: the row being imported is not interrupted, and the loop stops before
        /// the next one. When nothing is running, calling it just sets these flags to false.
        /// </summary>
        public void Stop()
        {
            _isRunning = false;
            if (_messageObserver != null)
                _messageObserver.IsRunning = false;
        }
    }
}
