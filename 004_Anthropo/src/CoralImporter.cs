/*
 * Imports student records from a semicolon-delimited text file whose path comes from the
 * configuration form. Sincronize reads the whole file into memory, then passes each row to
 * ImportPhysicalAssessment, which creates a Person and a Pupil only when no person with the row's
 * code exists yet. A shared _isRunning flag blocks a second concurrent run and lets Stop end the
 * loop between rows, and progress text goes to the most recently supplied observer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Util;
using ControlsLib;
using ControlsLib.ZipCode;
using Bridevan.Biblioteca.DatabaseLib.Util;
using TalnoZa.Patterns;

namespace Anthropo
{
    public class CoralImporter : SingletonPattern<CoralImporter>, IImporterInterface
    {
        /// <summary>
        /// Created once with the singleton; its DatabaseName is opened as a file path by the
        /// StreamReader below.
        /// </summary>
        private readonly ConfigForm _config = new ConfigForm("");
        private IMessageObserver _messageObserver;
        private bool _isRunning;

        public Form ConfigForm
        {
            get { return _config; }
        }

        public void Sincronize(IMessageObserver messageObserver)
        {
            // Stored before the reentry check, so a second call during a run redirects the running
            // import's messages to the new observer.
            _messageObserver = messageObserver;
            if(_isRunning)
                return;
            _isRunning = true;
            try
            {

            var databaseName = _config.DatabaseName;
            var dataimportAll = new List<string[]>();
            TextReader textReader = new StreamReader(databaseName, Encoding.Default);
            var linha = String.Empty;
            var i = 0;
            while ((linha = textReader.ReadLine()) != null)
            {
                // The first two lines (i = 0 and 1) are skipped as headers, whatever they contain.
                if(i++ < 2)
                    continue;
                linha = linha.Trim();
                if (linha != String.Empty)
                    dataimportAll.Add(linha.Split(';'));
            }
            foreach (var dataimport in dataimportAll)
            {
                // Checked before each row, so after Stop the row in progress still finishes.
                if(!_isRunning)
                    break;
                ImportPhysicalAssessment(dataimport, messageObserver);
            }
            }
            finally
            {
                // Reset even when reading or importing throws, so a later call can start again.
                _isRunning = false;
            }
        }

        private void ImportPhysicalAssessment(string[] dataimport, IMessageObserver messageObserver)
        {
            // Rows with fewer than 103 fields are skipped without a message, although the highest
            // index read here is 32.
            if(dataimport.Length < 103)
                return;

            var pupilCode = DataConvert.ToInt64(dataimport[0], 0);
            if (pupilCode <= 0)
                return;

            var pupil = new Pupil();

            // Primeiramente procura pelo cadastro do aluno
            var person = Person.SelectByCode(pupilCode);
            pupil = Pupil.GetByPersonId(person.Id);

            // An existing person with this code is reported and left unchanged.
            if (person.Id > 0)
            {
                _messageObserver.SendMessage(String.Format("Ignorando pessoa {0} {1}", person.Code, person.Name));
                return;
            }

            pupil.Status = Constants.PupilStatus.Normal;
            person.Name = dataimport[1];
            person.Code = pupilCode;
            person.Gender = dataimport[10].ToUpper();
            person.Address = dataimport[2].ToString().Trim();
            person.City = dataimport[4].ToString().Trim();
            person.State = dataimport[5].ToString().Trim();
            person.BirthDate = DataConvert.ToDateTime(dataimport[7]);
            person.Latitude = null;
            person.Longitude = null;
            // Any exception from the lookup is ignored and Cep keeps its previous value.
            try
            {
                var zip = new ZipCodeFinder();
                zip.City = person.City;
                zip.Uf = person.State;
                zip.Address = person.Address;
                zip.LoadByAddress();
                person.Cep = zip.ZipCode;
                zip = null;
            }
            catch (Exception)
            {
            }

            person.CellPhone = dataimport[11];
            person.InitialDate = DateTime.Now;
            person.Mail = dataimport[6];

            person.Comments = dataimport[32];

            if (person.Id > 0)
            {
                _messageObserver.SendMessage(String.Format("Atualizando aluno {0} {1}", person.Code, person.Name));
                person.Update();
            }
            else
            {
                _messageObserver.SendMessage(String.Format("Importando aluno {0} {1}", person.Code, person.Name));
                person.Insert();
            }

            // Assigned after the person is saved so the pupil refers to the person's Id.
            pupil.PersonId = person.Id;
            if (pupil.Id > 0)
                pupil.Update();
            else
                pupil.Insert();
        }

        public void Stop()
        {
            _isRunning = false;
            // Also tells the observer to stop when one has been set.
            if (_messageObserver != null)
                _messageObserver.IsRunning = false;
        }
    }
}
