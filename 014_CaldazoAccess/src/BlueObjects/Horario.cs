/*
 * Maps rows of the HORARIO table to properties: five text columns read with an empty-string
 * fallback and three integer columns read with no null check. The int constructor loads rows by
 * CODTURMA, and SelectAll loads the whole table through a throwaway instance. CreateNew lets the
 * base class build more Horario objects.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Bridevan.Biblioteca.DatabaseLib.Factories;
using Bridevan.Biblioteca.DatabaseLib;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Access.BlueObjects
{
    public class Horario : DataObject
    {

        #region Construtores

        public Horario()
            : base("HORARIO", null) //O 1º parâmetro é o nome da tabela que faz referência a este DataObject. O 2º parâmetro é um transaction, que pode ser nulo.
        {

        }

        public Horario(int lngId)
            : this()
        {
            // The int is written into the SQL without quotes; for 12 the text is SELECT * FROM
            // HORARIO WHERE CODTURMA=12.
            base.SelectInternal(string.Format("SELECT * FROM HORARIO WHERE CODTURMA={0}", lngId));
        }

        #endregion

        #region Propriedades mapeadoras para os campos do banco de dados

        [DataObjectField(true)]
        public string CodTurma
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    // CodTurma is the property marked as key and is read as text, so "" can mean a
                    // null column or a failed read.
                    strTmp = this["CODTURMA"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["CODTURMA"] = value;
            }
        }

        [DataObjectField(false)]
        public string CodMod
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    strTmp = this["CODMOD"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["CODMOD"] = value;
            }
        }

        [DataObjectField(false)]
        public string Inicio
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    // Inicio and Termino are returned as the stored text; nothing converts them to
                    // DateTime or TimeSpan here, so sorting by them compares strings character by
                    // character.
                    strTmp = this["Inicio"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["Inicio"] = value;
            }
        }

        [DataObjectField(false)]
        public string Termino
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    strTmp = this["Termino"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["Termino"] = value;
            }
        }

        [DataObjectField(false)]
        public int Dia
        {
            get
            {
                // There is no DBNull check: if the indexer returns DBNull.Value, Convert.ToInt32
                // throws InvalidCastException, so DIA must hold a number on every row read through
                // this property.
                return Convert.ToInt32(this["DIA"]);
            }
            set
            {
                this["DIA"] = value;
            }
        }

        [DataObjectField(false)]
        public string Local
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    strTmp = this["LOCAL"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["LOCAL"] = value;
            }
        }

        [DataObjectField(false)]
        public int VagasMax
        {
            get
            {
                // VagasMax follows the same rule as Dia: a null VAGASMAX throws instead of reading
                // as 0.
                return Convert.ToInt32(this["VAGASMAX"]);
            }
            set
            {
                this["VAGASMAX"] = value;
            }
        }        

        [DataObjectField(false)]
        public int Prof1
        {
            get
            {
                // PROF1 is read the same way, so a row with no value there throws when this
                // property is read.
                return Convert.ToInt32(this["PROF1"]);
            }
            set
            {
                this["PROF1"] = value;
            }
        }


        #endregion Propriedades mapeadoras para os campos do banco de dados

        #region Overrides

        public override DataObject CreateNew()
        {
            return new Horario();
        }

        protected override string[] ReadOnlyFields { get { return new string[] { "CODIGO" }; } }

        protected override string[] PrimaryKeyFields { get { return new string[] { "CODIGO" }; } }

        #endregion

        #region Funções estáticas de cada objeto (Insert, SelectAll, delete, update, dentre outros metodos estaticos como os select especializados)


        /// <summary>
        /// Retorna uma lista de Horario
        /// </summary>
        /// <returns>List<Horario></returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Horario> SelectAll()
        {
            // Loads every HORARIO row; the as cast gives null if the base call returns another
            // type.
            return new Horario().SelectInternal(new List<Horario>(), "SELECT * FROM HORARIO") as List<Horario>;
        }


        #endregion
    }
}
