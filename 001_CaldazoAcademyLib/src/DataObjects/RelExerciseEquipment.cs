/*
 * Links exercises to equipment through Rel_Exercise_Equipment rows, each holding its own id plus
 * an exercise id and an equipment id. HaveRelation runs a pair lookup on a new instance and takes
 * a positive Id afterwards as proof that the link exists. SelectToGridView joins to vw_equipment
 * so that each link shows the equipment's full_name. SelectByExercise binds its id as a ?
 * parameter through the generic SelectInternalList helper.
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
    public class RelExerciseEquipment : DataObject
    {
        /// <summary>
        /// The table name "Rel_Exercise_Equipment" passed here is what the other constructor and
        /// CreateNew build on.
        /// </summary>
        public RelExerciseEquipment() : base("Rel_Exercise_Equipment") { }

        /// <summary>
        /// Construtor responsável em preencher a partir de parametros.
        /// </summary>
        /// <param name="lngID"></param>
        public RelExerciseEquipment(long lngID)
            : this()
        {
            string strSQL = string.Format("select * from Rel_Exercise_Equipment where id={0}", lngID);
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
        /// Código do exercício
        /// </summary>
        public long ExerciseID
        {
            // Like Id, this goes through Convert.ToInt64, so a DBNull in the column throws instead
            // of reading as 0.
            get { return Convert.ToInt64(this["EXERCISE_ID"]); }
            set { this["EXERCISE_ID"] = value; }
        }

        [DataObjectField(false)]
        /// <summary>
        /// Código do equipamento
        /// </summary>
        public long EquipmentID
        {
            get { return Convert.ToInt64(this["EQUIPMENT_ID"]); }
            set { this["EQUIPMENT_ID"] = value; }
        }         
        #endregion

        #region Implementação da classe abstrata
        /// <summary>
        /// Implementação do método para cria um novo objeto dessa mesma classe.
        /// </summary>
        /// <returns></returns>
        public override DataObject CreateNew()
        {
            return new RelExerciseEquipment();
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
        public static List<RelExerciseEquipment> SelectAll()
        {
            // Selects only the three mapped columns, which are the ones the properties read.
            return new RelExerciseEquipment().SelectInternal(new List<RelExerciseEquipment>(), "select id, exercise_id, equipment_id from Rel_Exercise_Equipment") as List<RelExerciseEquipment>;
        }
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static RelExerciseEquipment Insert(RelExerciseEquipment r)
        {
            return (RelExerciseEquipment)r.Insert();
        }

        public static bool HaveRelation(long lngexerciseID, long lngGoalID)
        {
            // The second argument, named lngGoalID, is compared with equipment_id. Both ids are
            // formatted into the text.
            string strSql = string.Format("SELECT * FROM Rel_Exercise_Equipment where exercise_id={0} and equipment_id={1}",
                lngexerciseID, lngGoalID);

            RelExerciseEquipment objRelation = new RelExerciseEquipment();
            objRelation.SelectInternal(strSql);

            // A link exists when the Id loaded into objRelation is positive. Otherwise the method
            // returns false.
            if (objRelation.Id > 0)
                return true;

            return false;
        }

        public static DataSet SelectToGridView(string strFilter, long lngexerciseID)
        {
            StringBuilder objSql = new StringBuilder();

            // Montando o SQL para pesquisa
            objSql.Append(" SELECT rpa.id,a.full_name ");
            // Returns the link id and the equipment's full_name for one exercise. The exercise id
            // is appended as text.
            objSql.Append(" FROM Rel_Exercise_Equipment rpa INNER JOIN  vw_equipment a ON (rpa.equipment_id=a.id) ");
            objSql.Append(" WHERE rpa.exercise_id=").Append(lngexerciseID);
            // SuperLike builds the name filter. It is joined with AND so the exercise restriction
            // always holds.
            objSql.Append(" AND  ").Append(SQLFormat.SuperLike("a.full_name", strFilter, SQLFormat.EnumSQLLogic.OR));

            return DataObjectRow.DataSource(objSql.ToString());
        }

        public static List<RelExerciseEquipment> SelectByExercise(long exerciseId)
        {
            // Here the exercise id is bound to the ? placeholder instead of being formatted into
            // the query.
            return DataObject.SelectInternalList<RelExerciseEquipment>(null, "select * from rel_exercise_equipment where exercise_id= ?", exerciseId);
        }

        #endregion
    }
}
