using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System.Data;

namespace Caldazo.Academy.Lib.DataObjects
{
    /// <summary>
    /// Maps ACCESS_CONTROL, which links a pupil to a schedule. It also holds a report of ticket
    /// entries.
    /// </summary>
    [System.ComponentModel.DataObject]
    public class AccessControl : DataObject {
        #region Construtores

        /// <summary>
        /// Construtor da classe 
        /// </summary>
        public AccessControl()
            : base("ACCESS_CONTROL")
        {
        }

        /// <summary>
        /// Seleciona um AccessControl com base em sua chave primária
        /// </summary>
        /// <param name="lngID">Chave primária do AccessControl </param>
        public AccessControl(long lngID) : this()
        {
            // The id is a long formatted into the SQL.
            string strSQL = string.Format("SELECT * FROM ACCESS_CONTROL WHERE id={0}",lngID);

            this.SelectInternal(strSQL);
        }

        #endregion

        #region Propriedades
        /// <summary>
        /// Chave primária da tabela
        /// </summary>
        [System.ComponentModel.DataObjectField(true)]
        public long Id
        {
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }



        [System.ComponentModel.DataObjectField(false)]
        public long ScheduleId
        {
            // These throw on DBNull. There is no default value.
            get { return Convert.ToInt64(this["SCHEDULE_ID"]); }
            set { this["SCHEDULE_ID"] = value; }
        }

        [System.ComponentModel.DataObjectField(false)]
        public long PupilId
        {
            get { return Convert.ToInt64(this["PUPIL_ID"]); }
            set { this["PUPIL_ID"] = value; }
        }


        #endregion

        #region Métodos 

        public override DataObject CreateNew()
        {
            return new AccessControl();
        }

        protected override string[] ReadOnlyFields
        {
            get
            {
                return new string[] { "ID" };
            }
        }

        protected override string[] PrimaryKeyFields
        {
            get
            {
                return new string[] { "ID" };
            }
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind)
        {
            System.Text.StringBuilder objSQL = new System.Text.StringBuilder();

            // Searches NAME on ACCESS_CONTROL itself.
            string[] strFields = { "NAME" };

            objSQL.Append(" SELECT * ");
            objSQL.Append(" FROM ");
            objSQL.Append(" ACCESS_CONTROL ");
            objSQL.Append(" WHERE ").Append(SQLFormat.SuperLike(strFields, strFind));

            return DataObjectRow.DataSource(objSQL.ToString());
        }

        public static DataRow SelectRow(DataRow objOldDataRow) 
        {
            string strSQL = "SELECT * FROM ACCESS_CONTROL WHERE id=?";

            DataSet set = DataObjectRow.DataSource(strSQL, objOldDataRow["id"]);

            // Throws if the row has been deleted since the grid loaded.
            return set.Tables[0].Rows[0];
 
        }

        /// <summary>
        /// Retorna a quantidade de AccessControls existentes no banco
        /// </summary>
        /// <returns>Quantidade de AccessControls existentes no banco</returns>
        public static int GetCount()
        {
            object objResult = new AccessControl().InternalExecuteScalar("SELECT COUNT(ID) FROM ACCESS_CONTROL");
            return Convert.ToInt32(objResult);
        }

        /// <summary>
        /// Retorna a quantidade de AccessControls existente no banco 
        /// onde o campo passado contenha o(s) valor que foi passado como
        /// parâmetro.
        /// </summary>
        /// <param name="strField">String, nome do campo</param>
        /// <param name="strFindExpression">String, expressão a ser buscada</param>
        /// <returns>Inteiro, Quantidade de AccessControls existentes</returns>
        public static int GetCount(string strField, string strFindExpression)
        {
            System.Text.StringBuilder objSQL = new System.Text.StringBuilder();

            objSQL.Append("SELECT COUNT(ID) FROM ACCESS_CONTROL WHERE ");
            objSQL.Append(SQLFormat.SuperLike(strField, strFindExpression));

            object objResult = new AccessControl().InternalExecuteScalar(objSQL.ToString());
            return Convert.ToInt32(objResult);
        }

        /// <summary>
        /// Seleciona AccessControls de forma limitada com base em um offset
        /// </summary>
        /// <param name="offset">É a partir de onde os dados serão retornados</param>
        /// <param name="limit">É a quantidade de dados a serem retornados</param>
        public static List<AccessControl> SelectLimited(int offset, int limit)
        {
            System.Text.StringBuilder objSQL = new System.Text.StringBuilder();

            objSQL.Append("SELECT ");
            objSQL.Append(SQLFormat.Limit(limit));
            objSQL.Append(SQLFormat.OffSet(offset));
            objSQL.Append("* FROM ACCESS_CONTROL");

            return new AccessControl().SelectInternal(new List<AccessControl>(), objSQL.ToString()) as List<AccessControl>;
        }

        /// <summary>
        /// Seleciona AccessControls onde o campo passado contenha o valor a ser buscado
        /// de forma limitada com base em um offset.
        /// </summary>
        public static List<AccessControl> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            System.Text.StringBuilder objSQL = new System.Text.StringBuilder();

            objSQL.Append("SELECT ");
            objSQL.Append(" ").Append(SQLFormat.Limit(limit));
            objSQL.Append(SQLFormat.OffSet(offset));
            objSQL.Append("* FROM ACCESS_CONTROL WHERE ");
            objSQL.Append(SQLFormat.SuperLike(strField, strFindExpression));

            return new AccessControl().SelectInternal(new List<AccessControl>(), objSQL.ToString()) as List<AccessControl>;
        }

        /// <summary>
        /// Seleciona todos os AccessControls 
        /// </summary>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select)]
        public static List<AccessControl> SelectAll()
        {
            return new AccessControl().SelectInternal(new List<AccessControl>(), "SELECT * FROM ACCESS_CONTROL") as List<AccessControl>;
        }

        /// <summary>
        /// Seleciona um AccessControl com base em sua chave primária
        /// </summary>
        /// <param name="lngID">Chave primária do AccessControl </param>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select)]
        public static List<AccessControl> SelectAll(long lngID)
        {
            return new AccessControl().SelectInternal(new List<AccessControl>(), "SELECT * FROM ACCESS_CONTROL WHERE ID=" + lngID.ToString()) as List<AccessControl>;
        }

        /// <summary>
        /// Insere um novo AccessControl
        /// </summary>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Insert)]
        public static AccessControl Insert(AccessControl t)
        {
            return t.Insert() as AccessControl;
        }

        /// <summary>
        /// Altera um AccessControl com base em sua chave primária
        /// </summary>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Update)]
        public static AccessControl Update(AccessControl t)
        {
            return t.Update() as AccessControl;
        }

        /// <summary>
        /// Exclui um AccessControl com base em sua chave primária.
        /// </summary>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Delete)]
        public static void Delete(AccessControl t)
        {
            t.Delete();
        }
        #endregion        

        /// <summary>
        /// Obtém o DataObjectRow
        /// </summary>
        /// <param name="lngAccordId">Chave primária do AccessControl</param>
        /// <returns>DataObjectRow</returns>
        public static DataObjectRow Select(long lngAccordId)
        {
            System.Text.StringBuilder objSQL = new System.Text.StringBuilder();
            objSQL.Append(" SELECT ");
            objSQL.Append(" *");
            objSQL.Append(" FROM");
            objSQL.Append(" ACCESS_CONTROL");
            // Appending a long puts only digits and an optional sign into the SQL.
            objSQL.Append(" WHERE id = ").Append(lngAccordId);

            DataObjectRow objReturn = null;
            try
            {
                objReturn = DataObjectRow.SelectSingle(objSQL.ToString());
            }
            catch (Exception ex) { throw ex; }             

            return objReturn;
        }

        /// <summary>
        /// Selects by PUPIL_ID, newest id first. If there is no match, an empty object is returned
        /// rather than null.
        /// </summary>
        public static AccessControl GetLastByPupilId(long lngPupilId)
        {
            AccessControl objAccessControl = new AccessControl();

            System.Text.StringBuilder objSQL = new System.Text.StringBuilder();

            objSQL.Append(string.Format("SELECT * FROM ACCESS_CONTROL AC WHERE AC.PUPIL_ID={0} order by AC.ID desc", lngPupilId));

            objAccessControl.SelectInternal(objSQL.ToString());

            return objAccessControl;
        }


        /// <summary>
        /// Retorna os acessos registrados no período informado.
        /// </summary>
        /// <param name="initialDate">Data inicial</param>
        /// <param name="finalDate">Data final</param>
        public static DataSet GetAccessControlReport(DateTime initialDate, DateTime finalDate)
        {
            System.Text.StringBuilder objSQL = new System.Text.StringBuilder();

            objSQL.Append("SELECT ");
            objSQL.Append("ACCESS_TICKET.ID AS ID, ");
            objSQL.Append("PER.NAME AS PUPIL_NAME, ");
            objSQL.Append("ACCESS_TICKET.TICKET_DATE AS TICKET_DATE, ");
            objSQL.Append("ACCESS_TICKET.TICKET_SITUATION AS TICKET_SITUATION ");
            objSQL.Append("FROM ACCESS_TICKET ");
            objSQL.Append("INNER JOIN PUPIL PUP ON (ACCESS_TICKET.PUPIL_ID=PUP.ID) ");
            objSQL.Append("INNER JOIN PERSON PER ON (PUP.PERSON_ID=PER.ID) ");
            objSQL.Append("WHERE ACCESS_TICKET.TICKET_DATE >= ? AND ACCESS_TICKET.TICKET_DATE <= ? ");

            // initialDate is bound to the lower bound, and finalDate to the upper bound.
            DataSet data = DataObjectRow.DataSource(objSQL.ToString(), initialDate, finalDate);
            return data;
        }
    }
}
