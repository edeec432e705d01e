/*
 * Imports people and pupils from a tab-separated text file into the database. Sincronize reads the
 * file named by the config form's DatabaseName, keeps each non-blank trimmed line split on tabs,
 * skips the first of them, and hands every later row to ImportLine. ImportLine maps fixed column
 * positions onto a Person, tries to complete the address through ZipCodeFinder, saves the person
 * and then saves a Pupil linked to it. Stop clears the shared running flag, which the import loop
 * checks before each row. Progress messages go to the observer stored by the latest Sincronize
 * call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.DataObjects;
using System.IO;
using TalnoZa.Patterns;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib.Util;
using ControlsLib.ZipCode;
using Caldazo.Academy.Lib;

namespace FenmeTec
{
	public class FenmeTecImporter : SingletonPattern<FenmeTecImporter>, IImporterInterface
	{
        private ConfigForm _config = new ConfigForm("");

		private IMessageObserver _messageObserver;
        private bool _isRunning;
		
		public Form ConfigForm 
		{
			get{
				return this._config;
			}
		}
		
		public void Sincronize(IMessageObserver messageObserver)
		{
			this._messageObserver = messageObserver;
            // The observer is replaced even when a run is already active; the second call then
            // returns without importing.
            if (_isRunning)
                return;

            _isRunning = true;
            try
            {
            string filePath = _config.DatabaseName;
            List<string[]> lines = new List<string[]>();
			// Encoding.Default is the system's default code page on .NET Framework, so the file is
			// decoded with the machine's locale settings.
			TextReader read = new StreamReader(filePath, System.Text.Encoding.Default);
			string lin = string.Empty;
			while ((lin = read.ReadLine()) != null)
			{
				lin = lin.Trim();
				if(lin != string.Empty){
					lines.Add(lin.Split('\t'));
				}
			}
			
			//Varrendo o relatorio
			decimal cont = 0;
			foreach(string[] dataimport in lines)
			{
                // Lets Stop end the loop between rows; a row already in progress still finishes.
                if (!this._isRunning)
                    break;

				// The post-increment means the first kept line is never imported, while all later
				// lines are.
				if(cont++ > 0){
					ImportLine(dataimport, this._messageObserver);
				}
            }
            }
            finally
            {
                // Resetting the flag here means a failed read or import does not block later runs.
                _isRunning = false;
            }
        }

        /// <summary>
        /// Returns the first product with the given description. If none is found, it creates and
        /// inserts a weekly monthly-service product with frequency 7.
        /// </summary>
        private Product GetProduct(string description)
        {
            Product product =  Product.SelectByDescription(description).FirstOrDefault();
            if (product == null)
            {
                product = new Product();
                product.Description = "Musculação";
                product.ProductType = Constants.ProductType.MonthlyService;
                product.Frequency = 7;
                product.FrequencyType = Constants.FrequencyType.Weekly;
                product.Insert();
            }
            return product;
        }

        private void ImportLine(string[] dataimport, IMessageObserver messageObserver)
		{
            //Valida linha
            if (dataimport.Length < 12)
            {
                return;
            }
            string personName = DataConvert.ToString(dataimport[1], "");

            // Cria objetos importancao
            Pupil retorno = new Pupil();

            // Verifica se a pessoa existe
            Person person = Person.SelectByName(personName, null).FirstOrDefault();
            // Without a name match, a fresh Person is used so the fields below have an object to
            // fill.
            if (person == null)
            {
                person = new Person();
            }

            //Verifica se é um novo aluno.
            retorno = Pupil.GetByPersonId(person.Id);
            
            // A person matched by name with a positive Id is reported and skipped, so existing
            // records are left unchanged.
            if (person.Id > 0)
            {
                _messageObserver.SendMessage(string.Format("Ignorando pessoa {0} {1}", person.Code, person.Name));
                return;
            }

            retorno.Status = Constants.PupilStatus.Normal;

            person.Name = dataimport[1];
            person.Code = Person.GetFreeCode(1000);
            
            person.Address = dataimport[9].ToString().Trim();
            person.City = "Curitiba";
            person.State = "PR";
            person.BirthDate = DataConvert.ToDateTime(dataimport[13]);
            person.Cep = dataimport[7];
            person.Latitude = null;
            person.Longitude = null;
            
            //Tenta encontrar endereço
            try
            {
                ZipCodeFinder cep = new ZipCodeFinder();
                cep.City = person.City;
                cep.Uf = person.State;
                cep.Address = person.Address;
                cep.ZipCode = person.Cep;

                // With no zip code, the lookup goes by address and fills in the zip code.
                // Otherwise, the lookup goes by zip code and replaces the fixed city and state.
                if (cep.ZipCode == string.Empty)
                {
                    cep.LoadByAddress();
                    person.Cep = cep.ZipCode;
                }
                else
                {
                    cep.LoadByZipCode();
                    person.City = cep.City;
                    person.State = cep.Uf;
                }

                District district = District.GetDistrictFromDescription(cep.District);

                // An unknown district is inserted, so later rows with the same description reuse
                // it.
                if (district.Id <= 0)
                {
                    district.Description = cep.District;
                    district.Insert();
                }

                person.DistrictId = district.Id;

                cep = null;
            }
            catch (Exception) { }

            person.Phone = dataimport[7];
            person.InitialDate = DataConvert.ToDateTime(dataimport[0]);
            person.Rg = dataimport[11];
            person.Cpf = dataimport[12];
            person.Mail = dataimport[10];
            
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

            // The pupil gets the person's Id only after the person has been saved.
            retorno.PersonId = person.Id;

            if (retorno.Id > 0)
                retorno.Update();
            else
                retorno.Insert();

        }

        /// <summary>
        /// The observer's IsRunning is cleared as well, so it is also told that the run is ending.
        /// </summary>
        public void Stop()
        {
            this._isRunning = false;
            if (this._messageObserver != null)
                this._messageObserver.IsRunning = false;
        }
    }
}
