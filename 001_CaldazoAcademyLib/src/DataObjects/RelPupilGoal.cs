/*
 * Links pupils to goals through REL_PUPIL_GOAL rows, each holding its own id, a pupil id and a
 * goal id. HaveRelation runs a pair lookup on a new instance and treats a positive Id as proof
 * that the link exists. SelectToGridView joins to GOAL to show each goal's name for one pupil, and
 * SelectByPupil loads that pupil's links as objects with the id bound as a parameter.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.ComponentModel;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class RelPupilGoal : DataObject
    {
        /// <summary>
        /// The table name "REL_PUPIL_GOAL" passed here is what the other constructor and CreateNew
        /// build on.
        /// </summary>
        public RelPupilGoal() : base("REL_PUPIL_GOAL") { }

        /// <summary>
        /// Construtor responsável em preencher a partir de parametros.
        /// </summary>
        /// <param name="lngID"></param>
        public RelPupilGoal(long lngID)
            : this()
        {
            string strSQL = string.Format("select * from rel_pupil_goal where id={0}", lngID);
            this.SelectInternal(strSQL);
        }

        #region Propriedades
        [DataObjectField(true)]
        /// <summary>
        /// Código único
        /// </summary>
        public long Id
        {
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        [DataObjectField(false)]
        /// <summary>
        /// Código do pupilo
        /// </summary>
        public long PupilID
        {
            get { return Convert.ToInt64(this["PUPIL_ID"]); }
            set { this["PUPIL_ID"] = value; }
        }

        [DataObjectField(false)]
        /// <summary>
        /// Código do objetivo
        /// </summary>
        public long GoalID
        {
            get { return Convert.ToInt64(this["GOAL_ID"]); }
            set { this["GOAL_ID"] = value; }
        }         
        #endregion

        #region Implementação da classe abstrata
        /// <summary>
        /// Implementação do método para cria um novo objeto dessa mesma classe.
        /// </summary>
        /// <returns></returns>
        public override DataObject CreateNew()
        {
            return new RelPupilGoal();
        }

        /// <summary>
        /// Campos que não são passiveis de alteração, apenas de visualização em grids e afins.
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            get
            {
                return new string[] { "id" };
            }
        }

        /// <summary>
        /// Campos que definem a chave primária dessa tabela.
        /// </summary>
        protected override string[] PrimaryKeyFields
        {
            get
            {
                return new string[] { "id" };
            }
        }
        #endregion

        #region Static
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<RelPupilGoal> SelectAll()
        {
            // Selects only id, pupil_id and goal_id, the columns the properties read.
            return new RelPupilGoal().SelectInternal(new List<RelPupilGoal>(), "select id, pupil_id, goal_id from REL_PUPIL_GOAL") as List<RelPupilGoal>;
        }
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static RelPupilGoal Insert(RelPupilGoal r)
        {
            return (RelPupilGoal)r.Insert();
        }

        public static bool HaveRelation(long lngPupilID, long lngGoalID)
        {
            // Both ids are formatted into the query, and only the pair given here is checked.
            string strSql = string.Format("SELECT * FROM REL_PUPIL_GOAL where PUPIL_ID={0} and GOAL_ID={1}",
                lngPupilID, lngGoalID);

            RelPupilGoal objRelation = new RelPupilGoal();
            objRelation.SelectInternal(strSql);

            // A positive Id after the load means a matching row was found. Anything else gives
            // false.
            if (objRelation.Id > 0)
                return true;

            return false;
        }

        public static System.Data.DataSet SelectToGridView(string strFilter, long lngPupilID)
        {
            StringBuilder objSql = new StringBuilder();

            // Montando o SQL para pesquisa
            objSql.Append(" SELECT rpg.id, g.name ");
            // The inner join to GOAL supplies g.name, so links whose goal_id has no GOAL row are
            // left out of the grid.
            objSql.Append(" FROM REL_PUPIL_GOAL rpg INNER JOIN GOAL g ON (rpg.GOAL_ID=g.id) ");
            objSql.Append(" WHERE rpg.pupil_id=").Append(lngPupilID);
            // The name filter is joined with AND so that it always sits under the pupil
            // restriction.
            objSql.Append(" AND  ").Append(SQLFormat.SuperLike("g.name", strFilter, SQLFormat.EnumSQLLogic.OR));
            // Rows are ordered by link id, so the goals appear in ascending id order of their
            // links.
            objSql.Append(" ORDER BY RPG.ID ASC");


            return DataObjectRow.DataSource(objSql.ToString());
        }

        public static List<RelPupilGoal> SelectByPupil(long lngPupilId)
        {
            // The pupil id is bound to the ? placeholder, and the filled list is cast back to
            // List<RelPupilGoal>.
            return new RelPupilGoal().SelectInternal(new List<RelPupilGoal>(), "SELECT * FROM REL_PUPIL_GOAL RPG WHERE RPG.PUPIL_ID=?", lngPupilId) as List<RelPupilGoal>;
        }

        #endregion
    }
}
