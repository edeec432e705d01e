/*
 * Maps rows of the PERSON_FINGER_PRINT table to objects, each holding one finger's template for a
 * person along with its template type. It also offers static queries for grids, paging, counts,
 * and lookups by person or type. Properties read and write columns by name through the base class
 * indexer, so an instance holds data only after the id constructor or a SelectInternal call fills
 * it. Insert, Update and Delete hand the object to the base class, with ID as the only primary key
 * and read-only column. SelectToVerification orders fingerprints for matching, and GetPersonCode
 * turns a matched fingerprint id back into the person's code.
 */
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System;
using System.ComponentModel;
using System.Data;
using System.Text;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class PersonFingerPrint : DataObject
    {
        #region Construct

        /// <summary>
        /// The table name goes to the base class and the instance starts empty; static methods
        /// below create such empty instances just to reach instance query helpers.
        /// </summary>
        public PersonFingerPrint()
            : base("PERSON_FINGER_PRINT", null)
        {
        }

        /// <summary>
        /// Loads the row with the given id into this instance; the id is formatted into the SQL
        /// text as a number.
        /// </summary>
        public PersonFingerPrint(long lngId)
            : this()
        {
            string strSQL = string.Format("SELECT * FROM PERSON_FINGER_PRINT WHERE ID={0}", lngId);
            SelectInternal(strSQL);
        }

        #endregion



        #region Properties

        [DataObjectField(true)]
        public long Id
        {
            get
            {
                // Convert.ToInt64 throws on a database null, so reading ID or PERSON_ID needs a
                // stored value.
                return Convert.ToInt64(this["ID"]);
            }
            set
            {
                this["ID"] = value;
            }
        }

        [DataObjectField(false)]
        public long PersonId
        {
            get
            {
                return Convert.ToInt64(this["PERSON_ID"]);
            }
            set
            {
                this["PERSON_ID"] = value;
            }
        }

        [DataObjectField(false)]
        public short Finger
        {
            get
            {

                // Unlike TemplateType below, this read goes through DataConvert with 0 as the
                // fallback.
                return DataConvert.ToInt16(this["FINGER"], 0);
            }
            set
            {

                this["FINGER"] = value;
            }
        }

        [DataObjectField(false)]
        public short TemplateType
        {
            get
            {
                // Uses Convert rather than DataConvert, so a database null here throws instead of
                // falling back.
                return Convert.ToInt16(this["TEMPLATE_TYPE"]);
            }
            set
            {
                this["TEMPLATE_TYPE"] = value;
            }
        }

        [DataObjectField(false)]
        public byte[] Template
        {
            get
            {
                // A value that is not a byte array and an empty array both come back as null, so
                // callers need only one null check before using the template.
                var temp = this["TEMPLATE"] as byte[];
                if (temp == null || temp.Length == 0)
                    return null;

                return temp;
            }
            set
            {
                this["TEMPLATE"] = value;
            }
        }

        #endregion

        #region Overridden methods

        /// <summary>
        /// Gives the base class a blank instance of this type.
        /// </summary>
        public override DataObject CreateNew()
        {
            return new PersonFingerPrint();
        }

        /// <summary>
        /// ID is the only column listed as read-only.
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            get
            {
                string[] strFlds = { "ID" };
                return strFlds;
            }
        }

        /// <summary>
        /// The base class identifies this object's row by ID alone.
        /// </summary>
        protected override string[] PrimaryKeyFields
        {
            get
            {
                string[] strFlds = { "ID" };
                return strFlds;
            }
        }

        #endregion Overridden methods

        #region Static methods
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind)
        {
            StringBuilder strSQL = new StringBuilder();

            // Only PERSON_ID is searched. SQLFormat.SuperLike turns strFind into the WHERE
            // condition, with OR and AND passed as its two logic arguments.
            string[] strPesquisa = { "PERSON_ID" };

            strSQL.Append(" SELECT * ");
            strSQL.Append(" FROM ");
            strSQL.Append(" PERSON_FINGER_PRINT ");
            strSQL.Append(" WHERE ").Append(SQLFormat.SuperLike(strPesquisa,
                                        strFind, SQLFormat.EnumSQLLogic.OR,
                                        SQLFormat.EnumSQLLogic.AND));

            DataSet dtsDataSource = DataObjectRow.DataSource(strSQL.ToString());

            return dtsDataSource;
        }

        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            // Re-reads the database row matching a grid row's ID; if no row matches, Rows[0]
            // throws IndexOutOfRangeException.
            string strSQL = string.Format("SELECT * FROM PERSON_FINGER_PRINT WHERE ID={0}", objOldDataRow["ID"]);
            DataSet dtsDataSource = DataObjectRow.DataSource(strSQL);
            return dtsDataSource.Tables[0].Rows[0];
        }

        public static int GetCount()
        {
            // InternalExecuteScalar is an instance member, so a fresh empty object is created only
            // to run the count.
            object intVal = new PersonFingerPrint().InternalExecuteScalar("SELECT COUNT(ID) FROM PERSON_FINGER_PRINT");

            return Convert.ToInt32(intVal);
        }

        public static int GetCount(string strField, string strFindExpression)
        {
            StringBuilder strSQL = new StringBuilder();
            // Uses the same SuperLike filter as SelectWhere, so for one field and expression the
            // count matches the rows SelectWhere pages through.
            strSQL.Append("SELECT COUNT(ID) FROM PERSON_FINGER_PRINT WHERE ");
            strSQL.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));
            object intVal = new PersonFingerPrint().InternalExecuteScalar(strSQL.ToString());

            return Convert.ToInt32(intVal);
        }

        public static System.Collections.Generic.List<PersonFingerPrint> SelectLimited(int offset, int limit)
        {
            StringBuilder strSQL = new StringBuilder();

            // The limit and offset clauses are placed between SELECT and the column list, limit
            // first; offset 20 with limit 10, for example, asks for the third page of ten.
            strSQL.Append("SELECT ");
            strSQL.Append(SQLFormat.Limit(limit));
            strSQL.Append(SQLFormat.OffSet(offset));
            strSQL.Append("* FROM PERSON_FINGER_PRINT");

            // SelectInternal is handed a new typed list, and its result is cast back to that list
            // type.
            return new PersonFingerPrint().SelectInternal(new System.Collections.Generic.List<PersonFingerPrint>(), strSQL.ToString()) as
                System.Collections.Generic.List<PersonFingerPrint>;

        }

        public static System.Collections.Generic.List<PersonFingerPrint> SelectWhere(string strField, string strFindExpression,
                                                                          int offset, int limit)
        {
            StringBuilder strSQL = new StringBuilder();

            strSQL.Append("SELECT ");
            // Same paging shape as SelectLimited, with a SuperLike filter on strField added after
            // WHERE.
            strSQL.Append(" ").Append(SQLFormat.Limit(limit));
            strSQL.Append(SQLFormat.OffSet(offset));
            strSQL.Append("* FROM PERSON_FINGER_PRINT WHERE ");
            strSQL.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));

            return new PersonFingerPrint().SelectInternal(new System.Collections.Generic.List<PersonFingerPrint>(), strSQL.ToString()) as
                System.Collections.Generic.List<PersonFingerPrint>;

        }

        [System.ComponentModel.DataObjectMethod(DataObjectMethodType.Insert)]
        public static PersonFingerPrint Insert(PersonFingerPrint a)
        {
            // The base Insert returns a DataObject, which is cast back to this type for the
            // caller.
            return (PersonFingerPrint)a.Insert();
        }

        [System.ComponentModel.DataObjectMethod(DataObjectMethodType.Update)]
        public static PersonFingerPrint Update(PersonFingerPrint a)
        {
            return (PersonFingerPrint)a.Update();
        }

        [System.ComponentModel.DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(PersonFingerPrint PersonFingerPrint)
        {
            // The parameter shares the class name, and the static Delete needs an argument, so
            // this call binds to the instance Delete of the parameter.
            PersonFingerPrint.Delete();
        }

        public static DataObjectRow Select(long PersonFingerPrintId)
        {
            StringBuilder strSQL = new StringBuilder();

            strSQL.Append(" SELECT ");
            strSQL.Append(" * ");
            strSQL.Append(" FROM ");
            strSQL.Append(" PERSON_FINGER_PRINT ");
            // The id is appended as a number, and the result is a generic DataObjectRow, not a
            // PersonFingerPrint.
            strSQL.Append(" WHERE ID = ").Append(PersonFingerPrintId);

            return DataObjectRow.SelectSingle(strSQL.ToString());
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select)]
        public static System.Collections.Generic.List<PersonFingerPrint> SelectAll()
        {
            return new PersonFingerPrint().SelectInternal(new System.Collections.Generic.List<PersonFingerPrint>(), "SELECT * FROM PERSON_FINGER_PRINT") as
                System.Collections.Generic.List<PersonFingerPrint>;
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select)]
        public static System.Collections.Generic.List<PersonFingerPrint> SelectByPerson(long personId)
        {
            // personId is bound to the ? placeholder rather than formatted into the text.
            return new PersonFingerPrint().SelectInternal(new System.Collections.Generic.List<PersonFingerPrint>(), "SELECT * FROM PERSON_FINGER_PRINT WHERE PERSON_ID=?", personId) as
                System.Collections.Generic.List<PersonFingerPrint>;
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select)]
        public static DataSet SelectByPersonToGridView(long personId)
        {
            // Each returned row carries an extra REMOVED column set to 0 beside the fingerprint
            // columns.
            return DataObjectRow.DataSource(@"SELECT f.*,0 as REMOVED 
                                              FROM PERSON_FINGER_PRINT f 
                                              WHERE f.PERSON_ID=?", personId);
        }   

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select)]
        public static System.Collections.Generic.List<PersonFingerPrint> SelectAllEnable()
        {
            // Keeps only rows whose STATUS column equals 1; this class has no property for STATUS.
            return new PersonFingerPrint().SelectInternal(new System.Collections.Generic.List<PersonFingerPrint>(), "SELECT * FROM PERSON_FINGER_PRINT WHERE STATUS = 1") as
                System.Collections.Generic.List<PersonFingerPrint>;
        }

        #endregion Static methods
        /// <summary>
        /// Returns every template of one type, with the type bound as a parameter.
        /// </summary>
        internal static System.Collections.Generic.List<PersonFingerPrint> SelectByType(int templateType)
        {
            return new PersonFingerPrint().SelectInternal(new System.Collections.Generic.List<PersonFingerPrint>(), 
                "SELECT * FROM PERSON_FINGER_PRINT WHERE TEMPLATE_TYPE=?", templateType) as
                System.Collections.Generic.List<PersonFingerPrint>;
        }

        /// <summary>
        /// Retorna as pessoas para fazer a verificação dos templates
        /// :param templateTypes -Array de int - Tipos de templates
        /// :return System.Collections.Generic.List<DataObjectRow>:
        ///
        /// Os dados que serão montados no datarow são:
        /// 
        /// id=PERSON_FINGER_PRINT.id
        /// person_id=PERSON_FINGER_PRINT.person_id
        /// finger=PERSON_FINGER_PRINT.finger
        /// template_type=PERSON_FINGER_PRINT.template_type
        /// template=PERSON_FINGER_PRINT.template
        /// code=person.code 
        /// total=Total de dias de acesso 
        /// xdia=Esse dia da semana é mais acessado pela pessoa
        /// status=pupil.status 
        /// person_type=pupil.person_type 
        /// 
        /// IMPORTANTE: pupil.person_type 0=Funcionario 1=pupil 2=Visitante
        /// pupil.status Quando person_type <> 2
        /// 
        /// A primeira ordenação do SELECT 
        /// </summary>
        internal static System.Collections.Generic.List<DataObjectRow> SelectToVerification(int[] templateTypes)
        {
            // Parameters bind to ? placeholders in order of appearance, so this list is filled
            // below in the same order as the query text.
            System.Collections.Generic.List<object> pms = new System.Collections.Generic.List<object>();    
            //A pessoas que possuem menor frequencia no dia da semana mais acessado vem primeiro, dps ordena pelas que frequentam mais e depois por status
            var temp = string.Empty;
            // Each type becomes a pfp.template_type=n test joined with or; for {1, 3} the filter
            // reads where ( pfp.template_type=1 or pfp.template_type=3 ).
            foreach (var templateType in templateTypes)
            {
                if (temp != string.Empty)
                    temp += " or  ";
                temp += string.Format("  pfp.template_type={0} ",templateType);

            }
            // An empty array leaves temp empty, so no WHERE clause is added and fingerprints of
            // every type are returned.
            if (temp != string.Empty)
                temp = string.Format(" where ( {0} ) ", temp);
            // p tags each person with a role from pupil, employee, visitor or personal trainer
            // rows, keeping the lowest type per id and status; x counts tickets per weekday since
            // the cutoff. xdia is days ahead of today: with today 3, weekday 1 gives 1+7-3=5 and
            // weekday 5 gives 2. People without tickets get 30 and sort last. Since x has one row
            // per weekday, a fingerprint can appear once for each weekday its owner visited.
            var query = string.Format(@"select pfp.*,per.code,coalesce(x.total,0) as total, 
                            COALESCE(iif(x.dia<?,x.dia+7-?,x.dia-?),30) as xdia,
                            COALESCE(p.status,100) as status,
                            COALESCE(p.person_type,1) as person_type
                            from person_finger_print pfp inner join person per on pfp.person_id=per.id
                            left join
                            ( 
                            select id,status,min(person_type) person_type from 
                            (
                                select 1 as person_type,pup.status,per.id from person per inner join pupil pup on (pup.person_id=per.id)
                                union
                                select 0 as person_type,e.status as status,per.id from person per inner join employee e on (e.person_id=per.id)
                                union
                                select 2 as person_type,0 as status,per.id from person per inner join visitor v on (v.person_id=per.id)
                                union
                                select 1 as person_type,e.status as status,per.id from person per inner join personal_trainer e on (e.person_id=per.id)
                            ) group by id,status
                            ) p on (p.id = pfp.person_id )
                           
                            left JOIN(
                            select COUNT(a.id) as total,
                            extract(WEEKDAY  from a.ticket_date) as dia,
                            a.person_id as person_id
                            from access_ticket a where a.ticket_date> ?
                            group by extract(WEEKDAY  from a.ticket_date),
                            a.person_id
                            ) x on (x.person_id=pfp.person_id)
                            {0}
                            order by xdia , total desc,person_type,status", temp);
            
            // The first three parameters are today's weekday, one for each ? in the xdia
            // expression; DayOfWeek numbers Sunday as 0.
            pms.Add((int)DateTime.Now.DayOfWeek);
            pms.Add((int)DateTime.Now.DayOfWeek);
            pms.Add((int)DateTime.Now.DayOfWeek);
            // The fourth parameter fills the ticket_date cutoff, so only tickets from the last 45
            // days count toward total and xdia.
            pms.Add(DateTime.Now.AddDays(-45));
            
            return DataObjectRow.Select(query,pms.ToArray());
        }

        internal static long GetPersonCode(long personFingerPrintId)
        {
            // The fingerprint id is matched inside the join condition; when nothing matches, the
            // call passes 0 to DataConvert as the fallback.
            return DataConvert.ToInt64(
                    DataObjectRow.ExecuteScalar(
                        "SELECT p.code from person_finger_print pfp inner join person p on (p.id=pfp.person_id and pfp.id=?)",
                        personFingerPrintId), 0);
        }

        internal static bool HaveFingerPrints(long personId, int templateType)
        {
            // Arguments are passed as templateType then personId to match the placeholder order;
            // any count above zero means the person already has a template of that type.
            int count = DataConvert.ToInt32(
                    DataObjectRow.ExecuteScalar(
                        "select coalesce(count(pfp.id),0) from person_finger_print pfp where pfp.template_type=? and pfp.person_id=?",
                        templateType, personId), 0);
 
            return count > 0;
        }
    }
}
