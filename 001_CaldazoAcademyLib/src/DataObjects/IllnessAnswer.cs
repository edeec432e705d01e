/*
 * Maps rows of the ILLNESS_ANSWER table to IllnessAnswer objects. Each row is tied to an illness
 * through ILLNESS_ID and holds an answer text. Grid queries, insert, update and delete all go
 * through the DataObject base, with id as both the read-only field and the key. GetAnswer follows
 * joins from a pupil through REL_PUPIL_ILLNESS_ANSWER to return the answer text linked to that
 * pupil for one illness.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.ComponentModel;
using Bridevan.Biblioteca.DatabaseLib;



namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class IllnessAnswer : Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject
    {    public IllnessAnswer():base("ILLNESS_ANSWER")
            {
            }

            /// <summary>
            /// Loads one row, with the id bound as a parameter.
            /// </summary>
            public IllnessAnswer(long lngId) : base("ILLNESS_ANSWER")
            {
                SelectInternal("SELECT * FROM ILLNESS_ANSWER WHERE ID = ?", lngId);
            }

            [DataObjectField(true)]
            public long Id
            {
                get { return Convert.ToInt64(this["ID"]); }
                set { this["ID"] = value; }
            }

            [DataObjectField(false)]
            public long IllnessID
            {
                get { return Convert.ToInt64(this["ILLNESS_ID"]); }
                set { this["ILLNESS_ID"] = value; }
            }

            [DataObjectField(false)]
            public string Answer
            {
                // A NULL answer reads as an empty string.
                get { if (this["ANSWER"] == DBNull.Value) return ""; return (String)this["ANSWER"]; }
                set { this["ANSWER"] = value; }
            }

            public override Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject CreateNew()
            {
                return new IllnessAnswer();
            }

            protected override string[] ReadOnlyFields
            {
                get
                {
                    return new string[] { "id" };
                }
            }

            protected override string[] PrimaryKeyFields
            {
                get
                {
                    return new string[] { "id" };
                }
            }

            [DataObjectMethod(DataObjectMethodType.Select)]
            public static DataSet SelectToGridView(string strFind)
            {
                StringBuilder sql = new StringBuilder();
                // This overload searches only the Name column and adds no illness filter.
                String[] fields = new String[] { "Name" };
                sql.Append(" select * from illness_answer ");
                sql.Append(" where ").Append(SQLFormat.SuperLike(fields, strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR));

                return DataObjectRow.DataSource(sql.ToString());
            }

            [DataObjectMethod(DataObjectMethodType.Select)]
            public static DataSet SelectToGridView(string strFind, long groupId)
            {
                StringBuilder sql = new StringBuilder();
                String[] fields = new String[] { "Answer" };
                sql.Append(" select * from illness_answer ");
                sql.Append(" where ").Append(SQLFormat.SuperLike(fields, strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR));
                // groupId is bound to this placeholder, so it is matched as an illness id; the
                // SuperLike condition has to come first so this AND can follow it.
                sql.Append(" and illness_id = ?");

                return DataObjectRow.DataSource(sql.ToString(), groupId);
            }
            
            [DataObjectMethod(DataObjectMethodType.Select)]
            public static List<IllnessAnswer> SelectAll()
            {
                // Fetches only the id and name columns.
                return new IllnessAnswer().SelectInternal(new List<IllnessAnswer>(), "select id, name from illness_answer") as List<IllnessAnswer>;
            }

            [DataObjectMethod(DataObjectMethodType.Insert)]
            public static IllnessAnswer Insert(IllnessAnswer e)
            {
                return e.Insert() as IllnessAnswer;
            }

            [DataObjectMethod(DataObjectMethodType.Update)]
            public static IllnessAnswer Update(IllnessAnswer e)
            {
                return e.Update() as IllnessAnswer;
            }

            [DataObjectMethod(DataObjectMethodType.Delete)]
            public static void Delete(IllnessAnswer e)
            {
                e.Delete();
            }  

            public static string GetAnswer(long illnessId, long pupilId)
            {
                // Because these are inner joins, a pupil with no PERSON row or an answer with no
                // ILLNESS row gives no result. PERSON adds no columns, only that requirement. With
                // several matches, FirstOrDefault keeps whichever row comes first, since there is
                // no ORDER BY.
                var answer = DataObjectRow.Select(@"SELECT  ANS.ANSWER FROM PUPIL JOIN REL_PUPIL_ILLNESS_ANSWER REL ON REL.PUPIL_ID = PUPIL.ID JOIN ILLNESS_ANSWER ANS ON ANS.ID = REL.ILLNESS_ANSWER_ID JOIN ILLNESS ON ILLNESS.ID = ANS.ILLNESS_ID JOIN PERSON ON PERSON.ID = PUPIL.PERSON_ID WHERE ILLNESS.ID = ? AND PUPIL.ID = ? ", illnessId, pupilId).FirstOrDefault();
            // When no answer is linked, the method returns null rather than an empty string.
            if (answer == null)
                return null;
            var result = answer["ANSWER"].To<string>();  
            return result;
            }
        }

    }
