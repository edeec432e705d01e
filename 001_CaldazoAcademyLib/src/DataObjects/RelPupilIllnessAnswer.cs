/*
 * Records which illness answers each pupil chose, as REL_PUPIL_ILLNESS_ANSWER rows holding their
 * own id, a pupil id and an illness answer id. HaveRelation runs a pair lookup on a new instance
 * and treats a positive Id as proof that the link exists. SelectToGridView lists the illness
 * questions with the pupil's chosen answers joined in, and SelectByPupil loads one pupil's rows as
 * objects with the id bound as a parameter.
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
    public class RelPupilIllnessAnswer : DataObject
    {
        /// <summary>
        /// The table name "REL_PUPIL_ILLNESS_ANSWER" passed here is what the other constructor and
        /// CreateNew build on.
        /// </summary>
        public RelPupilIllnessAnswer() : base("REL_PUPIL_ILLNESS_ANSWER") { }

        /// <summary>
        /// Construtor responsável em preencher a partir de parametros.
        /// </summary>
        /// <param name="lngID"></param>
        public RelPupilIllnessAnswer(long lngID)
            : this()
        {
            string strSQL = string.Format("select * from rel_pupil_ILLNESS_ANSWER where id={0}", lngID);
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
        /// Id do pupilo
        /// </summary>
        public long PupilID
        {
            get { return Convert.ToInt64(this["PUPIL_ID"]); }
            set { this["PUPIL_ID"] = value; }
        }

        [DataObjectField(false)]
        /// <summary>
        /// Id da alternativa
        /// </summary>
        public long IllnessAnswerID
        {
            get { return Convert.ToInt64(this["ILLNESS_ANSWER_ID"]); }
            set { this["ILLNESS_ANSWER_ID"] = value; }
        }         
        #endregion

        #region Implementação da classe abstrata
        /// <summary>
        /// Implementação do método para cria um novo objeto dessa mesma classe.
        /// </summary>
        /// <returns></returns>
        public override DataObject CreateNew()
        {
            return new RelPupilIllnessAnswer();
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
        public static List<RelPupilIllnessAnswer> SelectAll()
        {
            // Selects only id, pupil_id and illness_answer_id, which are the columns the
            // properties map.
            return new RelPupilIllnessAnswer().SelectInternal(new List<RelPupilIllnessAnswer>(), "select id, pupil_id, illness_answer_id from REL_PUPIL_ILLNESS_ANSWER") as List<RelPupilIllnessAnswer>;
        }
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static RelPupilIllnessAnswer Insert(RelPupilIllnessAnswer r)
        {
            return (RelPupilIllnessAnswer)r.Insert();
        }

        public static bool HaveRelation(long lngPupilID, long lngIllnessAnswerID)
        {
            // Both ids are formatted into the text. The method checks whether this pupil chose
            // this one answer.
            string strSql = string.Format("SELECT * FROM REL_PUPIL_ILLNESS_ANSWER where PUPIL_ID={0} and ILLNESS_ANSWER_id={1}",
                lngPupilID, lngIllnessAnswerID);

            RelPupilIllnessAnswer objRelation = new RelPupilIllnessAnswer();
            objRelation.SelectInternal(strSql);

            // A positive Id after SelectInternal means the pair exists. Otherwise the method
            // returns false.
            if (objRelation.Id > 0)
                return true;

            return false;
        }

        public static System.Data.DataSet SelectToGridView(string strFilter, long lngPupilID)
        {
            StringBuilder objSql = new StringBuilder();

            // Montando o SQL para pesquisa
            objSql.Append(string.Format(" SELECT rpia.id,i.id as illness_id, {0} as pupil_id ,i.question,ia.answer ", lngPupilID));
            objSql.Append(" FROM illness i left  join  ");
            // The parenthesized inner join first keeps only the answers this pupil chose, and the
            // left join then attaches them to their question. A question with no chosen answer
            // still appears, with a null rpia.id and a null answer. A question with two chosen
            // answers appears twice.
            objSql.Append(string.Format(" ( illness_answer ia  inner join  rel_pupil_illness_answer rpia ON (rpia.illness_answer_id=ia.id and rpia.pupil_id={0}) ) ", lngPupilID));
            objSql.Append(" ON (i.id=ia.illness_id) ");
            // Only the question text is filtered, using the condition SuperLike builds from
            // strFilter.
            objSql.Append(" WHERE  ").Append(SQLFormat.SuperLike("i.question", strFilter, SQLFormat.EnumSQLLogic.OR));

            return DataObjectRow.DataSource(objSql.ToString());
        }

        public static List<RelPupilIllnessAnswer> SelectByPupil(long lngPupilId)
        {
            // The pupil id is bound to the ? placeholder, and the filled list is cast back to
            // List<RelPupilIllnessAnswer>.
            return new RelPupilIllnessAnswer().SelectInternal(new List<RelPupilIllnessAnswer>(), "SELECT * FROM rel_pupil_illness_answer RPG WHERE RPG.PUPIL_ID=?", lngPupilId) as List<RelPupilIllnessAnswer>;
        }

       
        #endregion
    }
}
