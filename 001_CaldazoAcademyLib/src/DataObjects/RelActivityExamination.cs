/*
 * Maps the REL_ACCESS_PROFILE_USE_CASE link table… rather, maps the REL_ACTIVITY_EXAMINATION
 * table, which links an activity to an examination and holds a DAYS_TO_BLOCK value. It is a sealed
 * DataObject whose properties read and write its columns through the base indexer. Static methods
 * build SQL and load rows through SelectInternal, SelectInternalList or DataObjectRow. Some of
 * these queries join EXAMINATION to show its NAME. HaveRelation and SelectByActivity let callers
 * check for a link or list the links of one activity.
 */
using System;
using System.Collections.Generic;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.ComponentModel;
using System.Data;
using System.Text;

namespace Caldazo.Academy.Lib.DataObjects
{
    /// <summary>
    /// Tabela de relacionamento entre atividades e exames
    /// </summary>
    [DataObject]
    public sealed class RelActivityExamination : DataObject
    {
        public RelActivityExamination()
            : base("REL_ACTIVITY_EXAMINATION")
        {
        }   
        
        public RelActivityExamination(long lngId)
            : this()
        {
            // The id is formatted into the SQL, and SelectInternal loads the matching row into
            // this new instance.
            string strSQL = string.Format("SELECT * FROM REL_ACTIVITY_EXAMINATION WHERE ID={0}", lngId);
            SelectInternal(strSQL);
        }

        /// <summary>
        /// ID 
        /// </summary> 
        [DataObjectField(true)]
        public long Id
        {
            get
            {
                return Convert.ToInt64(this["ID"]);
            }
            set
            {
                this["ID"] = value;
            }
        }

        /// <summary>
        /// ACTIVITY_ID 
        /// </summary> 
        [DataObjectField(false)]
        public long ActivityId
        {
            get
            {
                // The column key is written "Activity_ID", the same spelling the queries below
                // use.
                return Convert.ToInt64(this["Activity_ID"]);
            }
            set
            {
                this["Activity_ID"] = value;
            }
        }

        /// <summary>
        /// EXAMINATION_ID 
        /// </summary> 
        [DataObjectField(false)]
        public long ExaminationId
        {
            get
            {
                return Convert.ToInt64(this["EXAMINATION_ID"]);
            }
            set
            {
                this["EXAMINATION_ID"] = value;
            }
        }

        /// <summary>
        /// DAYS_TO_BLOCK 
        /// </summary> 
        [DataObjectField(false)]
        public short DaysToBlock
        {
            get
            {
                // A NULL DAYS_TO_BLOCK is returned as -1, which keeps it apart from a stored 0.
                // For example, NULL gives -1 and 7 gives 7.
                if (this["DAYS_TO_BLOCK"] == DBNull.Value)
                {
                    return -1;
                }
                return Convert.ToInt16(this["DAYS_TO_BLOCK"]);
            }
            set
            {
                this["DAYS_TO_BLOCK"] = value;
            }
        }

        /// <summary>
        /// Gives the base class a blank instance bound to REL_ACTIVITY_EXAMINATION.
        /// </summary>
        public override DataObject CreateNew()
        {
            return new RelActivityExamination();
        }

        /// <summary>
        /// Campos que são somente leitura
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            get
            {
                // ID is both the only read-only field and, in the property below, the only primary
                // key field.
                return new string[] { "ID" };
            }
        }

        /// <summary>
        /// Chave unica do objeto
        /// </summary>
        protected override string[] PrimaryKeyFields
        {
            get
            {
                return new string[] { "ID" };
            }
        }

        /// <summary>
        /// Método que seleciona todos os registros
        /// </summary>
        /// <returns>Lista do Objeto</returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<RelActivityExamination> SelectAll()
        {
            // Passes null to the generic list helper along with the query, and gets back every row
            // as a typed list.
            return DataObject.SelectInternalList<RelActivityExamination>(null,"SELECT * FROM REL_ACTIVITY_EXAMINATION");
        }

        /// <summary>
        /// Insere um Registro na tabela
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static RelActivityExamination Insert(RelActivityExamination r)
        {
            // Hands the insert to the instance method and casts the result back with as, which
            // gives null on a type mismatch.
            return r.Insert() as RelActivityExamination;
        }

        /// <summary>
        /// Busca dados da tabela para gridview
        /// </summary>
        /// <param name="strFilter">Expressão para filtro</param>
        /// <param name="lngActivityId">Id da atividade</param>
        /// <returns>DataSet</returns> 
        public static DataSet SelectToGridView(string strFilter, long lngActivityId)
        {
            StringBuilder strSQL = new StringBuilder();
            // The grid shows only the link id, the examination name and DAYS_TO_BLOCK.
            strSQL.Append("SELECT RPE.ID,  E.NAME, RPE.DAYS_TO_BLOCK ");
            strSQL.Append("FROM REL_ACTIVITY_EXAMINATION RPE INNER JOIN EXAMINATION E ON (RPE.EXAMINATION_ID=E.ID) ");
            // Joining Activity with P.ID=? limits the rows to one activity. lngActivityId is bound
            // to that placeholder at the DataSource call.
            strSQL.Append("INNER JOIN Activity P ON (RPE.Activity_ID=P.ID AND P.ID=?) ");
            // The text filter applies only to E.NAME.
            strSQL.Append("WHERE ").Append(SQLFormat.SuperLike("E.NAME", strFilter, SQLFormat.EnumSQLLogic.AND));
            return DataObjectRow.DataSource(strSQL.ToString(), lngActivityId);
        }

        /// <summary>
        /// Método que retorna um registro na tabela
        /// </summary>
        /// <param name="lngId">Id do Registro</param>
        /// <returns>Objeto com os dados de retorno</returns>
        public static DataObjectRow Select(long lngId)
        {
            StringBuilder strSQL = new StringBuilder();
            // Returns the link columns, with the examination name aliased as EXAMINATION_NAME. A
            // link whose examination is missing is not returned.
            strSQL.Append("SELECT RPE.ID, RPE.Activity_ID, RPE.DAYS_TO_BLOCK, RPE.EXAMINATION_ID, E.NAME AS EXAMINATION_NAME ");
            strSQL.Append("FROM REL_ACTIVITY_EXAMINATION RPE INNER JOIN EXAMINATION E ON (RPE.EXAMINATION_ID=E.ID) ");
            strSQL.Append("WHERE RPE.ID=").Append(lngId);

            try
            {
                // Any exception from SelectSingle is thrown again to the caller.
                return DataObjectRow.SelectSingle(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Método que verifica se existe o relacionamento
        /// </summary>
        /// <param name="lngActivityId">Id da atividade</param>
        /// <param name="lngExaminationId">Id do exame</param>
        /// <returns>True ou False dependendo da verificação do método</returns>
        public static bool HaveRelation(long lngActivityId, long lngExaminationId)
        {
            // Both ids are formatted into the text, so a match needs the exact activity and
            // examination pair.
            string strSQL = string.Format("SELECT * FROM REL_ACTIVITY_EXAMINATION WHERE Activity_ID={0} AND EXAMINATION_ID={1}", lngActivityId, lngExaminationId);
            RelActivityExamination rel = new RelActivityExamination();
            rel.SelectInternal(strSQL);

            // The result is true only when the loaded Id is greater than zero, so it depends on Id
            // being filled from a matching row.
            if (rel.Id > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Retorna todos os relacionamentos de uma atividade
        /// </summary>
        /// <param name="lngActivityId">Id da atividade</param>
        /// <returns>Lista </returns>
        public static List<RelActivityExamination> SelectByActivity(long lngActivityId)
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append(" SELECT RPE.* ");
            strSQL.Append(" FROM REL_ACTIVITY_EXAMINATION RPE ");
            strSQL.Append(" WHERE RPE.Activity_ID=").Append(lngActivityId).Append(";  ");
            // Fills a new list with one object for each link of the given activity.
            return new RelActivityExamination().SelectInternal(new List<RelActivityExamination>(), strSQL.ToString()) as List<RelActivityExamination>;
        }
    }
}
