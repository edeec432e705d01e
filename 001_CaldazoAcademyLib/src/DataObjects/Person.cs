/*
 * Maps the PERSON table to an object whose properties read and write named columns through the
 * inherited indexer, turning DBNull or null into empty strings, zero, -1, the current time or
 * null, depending on the property. Static methods build SQL text, some with positional ?
 * parameters and some with values formatted straight into the string. They run it either through
 * DataObjectRow or through SelectInternal on a fresh Person that is then returned or collected
 * into a list. Several queries join the pupil, employee, visitor and personal_trainer tables on
 * person_id to find which roles a person holds. Union moves every listed reference from one person
 * to another inside the caller's transaction and then deletes the second person.
 */
namespace Caldazo.Academy.Lib.DataObjects
{
    using Caldazo.Academy.Lib.Util;
    using Microsoft.VisualBasic;
    using Constants = Caldazo.Academy.Lib.Util.Constants;
    using Bridevan.Biblioteca.DatabaseLib.DataObject;
    using Bridevan.Biblioteca.DatabaseLib.Util;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Text;

    [DataObject]
    public class Person : DataObject
    {
        /// <summary>
        /// Passes the table name to the base class, and every other constructor and factory here
        /// chains through this one.
        /// </summary>
        public Person() : base("PERSON")
        {
        }

        /// <summary>
        /// Loads the row with the given id into this instance; "FIRST 1" keeps at most one row.
        /// </summary>
        public Person(long lngID) : this()
        {
            string strSQL = string.Format("SELECT FIRST 1 * FROM PERSON WHERE id={0}", lngID);
            this.SelectInternal(strSQL);
        }

        /// <summary>
        /// Um código de identificação para a ligação com outros programas
        /// </summary>
        [DataObjectField(false)]
        public long Code
        {
            get
            {
                // Read through DataConvert with 0 as the second argument, unlike Id, which uses
                // Convert directly.
                return DataConvert.ToInt64(this["CODE"], 0);
            }
            set
            {
                this["CODE"] = value;
            }
        }

        /// <summary>
        /// Id no banco de dados
        /// </summary>
        [DataObjectField(true)]
        public long Id
        {
            get
            {
                // Convert.ToInt64 turns null into 0 but throws InvalidCastException on DBNull, so
                // a row whose ID column holds DBNull cannot be read through this property.
                return Convert.ToInt64(this["ID"]);
            }
            set
            {
                this["ID"]= value;
            }
        }

        /// <summary>
        /// Nome da pessoa
        /// </summary>
        [DataObjectField(false)]
        public string Name
        {
            get
            {
                // Both null (no value set on the row) and DBNull (an SQL NULL) read back as an
                // empty string, so callers never see a null name.
                if (this["NAME"] == null)
                {
                    return string.Empty;
                }
                if (this["NAME"] != DBNull.Value)
                {
                    return this["NAME"].ToString();
                }
                return string.Empty;
            }
            set
            {
                // Unlike the other string setters, which store the value as given, Name passes
                // through GetStringDefaultFormat before it is stored.
                this["NAME"] = DataObject.GetStringDefaultFormat(value);
            }
        }


        /// <summary>
        /// Código do cartão de passe
        /// </summary>
        [DataObjectField(false)]
        public string PassCard
        {
            get
            {
                // Same null and DBNull handling as Name, so an unset card reads as an empty
                // string.
                if (this["PASS_CARD"] == null)
                {
                    return string.Empty;
                }
                if (this["PASS_CARD"] != DBNull.Value)
                {
                    return this["PASS_CARD"].ToString();
                }
                return string.Empty;
            }
            set
            {
                // ToUpper is called on the value itself, so assigning null throws
                // NullReferenceException. A value such as "ab12" is stored as "AB12". SelectByCard
                // passes its argument through unchanged, so a lookup has to use the same uppercase
                // form.
                this["PASS_CARD"] = value.ToUpper(); // !Forçado a sempre UPPER pq este será o Hex usado na entrada para dar acesso
            }
        }

        /// <summary>
        /// Valor na conta da pessoa
        /// </summary>
        [DataObjectField(false)]
        public decimal MoneyAccount
        {
            get
            {
                // MoneyAccount and GetMoneyAccount use the same conversion arguments, so the
                // instance read and the transactional read agree.
                return DataConvert.ToDecimal(this["money_account"], 0, int.MaxValue);
            }
            set
            {
                this["money_account"] = value;
            }
        }

        /// <summary>
        /// Relação a tabela de bairros
        /// </summary>
        [DataObjectField(false)]
        public long DistrictId
        {
            get
            {
                // DBNull maps to -1, which marks "no district". The value goes through
                // Convert.ToInt32 before being widened to long, so the stored id has to fit in an
                // int.
                return (this["DISTRICT_ID"] == DBNull.Value) ? -1 : Convert.ToInt32(this["DISTRICT_ID"]);
            }
            set
            {
                this["DISTRICT_ID"] = value;
            }
        }


        /// <summary>
        /// Data de nascimento da pessoa
        /// </summary>
        [DataObjectField(false)]
        public DateTime BirthDate
        {
            get
            {
                // Unlike InitialDate, this property does not substitute the current time for a
                // missing value.
                return DataConvert.ToDateTime(this["BIRTH_DATE"]);
            }
            set
            {
                this["BIRTH_DATE"] = value;
            }
        }
        /// <summary>
        /// Enum de gênero
        /// </summary>
        [DataObjectField(false)]
        public string Gender
        {
            get
            {
                // Gender through City all share one pattern: the getter reads through
                // DataConvert.ToString with "" as the second argument, and the setter stores the
                // value unchanged.
                return DataConvert.ToString(this["GENDER"], "");
            }

            set
            {
                this["GENDER"] = value;
            }
        }

        /// <summary>
        /// Estado civil
        /// </summary>
        [DataObjectField(false)]
        public string MaritalStatus
        {
            get
            {
                return DataConvert.ToString(this["MARITAL_STATUS"], "");
            }
            set
            {
                this["MARITAL_STATUS"] = value;
            }
        }

        /// <summary>
        /// Documento de identificação, RG
        /// </summary>
        [DataObjectField(false)]
        public string Rg
        {
            get
            {
                return DataConvert.ToString(this["RG"], "");
            }
            set
            {
                this["RG"] = value;
            }
        }

        /// <summary>
        /// Documento de identificação, CPF
        /// </summary>
        [DataObjectField(false)]
        public string Cpf
        {
            get
            {
                return DataConvert.ToString(this["CPF"], "");
            }
            set
            {
                this["CPF"] = value;
            }
        }

        /// <summary>
        /// Email da pessoa
        /// </summary>
        [DataObjectField(false)]
        public string Mail
        {
            get
            {
                return DataConvert.ToString(this["MAIL"], "");
            }
            set
            {
                this["MAIL"] = value;
            }
        }

        /// <summary>
        /// Telefone da pessoa
        /// </summary>
        [DataObjectField(false)]
        public string Phone
        {
            get
            {
                return DataConvert.ToString(this["PHONE"], "");
            }
            set
            {
                this["PHONE"] = value;
            }
        }

        /// <summary>
        /// Telefone da loca de trabalho
        /// </summary>
        [DataObjectField(false)]
        public string BusinessPhone
        {
            get
            {
                return DataConvert.ToString(this["BUSINESS_PHONE"], "");
            }
            set
            {
                this["BUSINESS_PHONE"] = value;
            }
        }

        /// <summary>
        /// Celular da mãe
        /// </summary>
        [DataObjectField(false)]
        public string MotherPhone
        {
            get
            {
                return DataConvert.ToString(this["MOTHER_PHONE"], "");
            }
            set
            {
                this["MOTHER_PHONE"] = value;
            }
        }

        /// <summary>
        /// Celular do pai
        /// </summary>
        [DataObjectField(false)]
        public string FatherPhone
        {
            get
            {
                return DataConvert.ToString(this["FATHER_PHONE"], "");
            }
            set
            {
                this["FATHER_PHONE"] = value;
            }
        }


        /// <summary>
        /// Celular da pessoa
        /// </summary>
        [DataObjectField(false)]
        public string CellPhone
        {
            get
            {
                return DataConvert.ToString(this["CELLPHONE"], "");
            }
            set
            {
                this["CELLPHONE"] = value;
            }
        }


        /// <summary>
        /// Nome da mãe
        /// </summary>
        [DataObjectField(false)]
        public string MotherName
        {
            get
            {
                return DataConvert.ToString(this["MOTHER_NAME"], "");
            }
            set
            {
                this["MOTHER_NAME"] = value;
            }
        }

        /// <summary>
        /// Nome do pai
        /// </summary>
        [DataObjectField(false)]
        public string FatherName
        {
            get
            {
                return DataConvert.ToString(this["FATHER_NAME"], "");
            }
            set
            {
                this["FATHER_NAME"] = value;
            }
        }

        /// <summary>
        /// Endereço da pessoa
        /// </summary>
        [DataObjectField(false)]
        public string Address
        {
            get
            {
                return DataConvert.ToString(this["ADDRESS"], "");
            }
            set
            {
                this["ADDRESS"] = value;
            }
        }

        /// <summary>
        /// CEP
        /// </summary>
        [DataObjectField(false)]
        public string Cep
        {
            get
            {
                return DataConvert.ToString(this["CEP"], "");
            }
            set
            {
                this["CEP"] = value;
            }
        }

        /// <summary>
        /// Cidade da pessoa
        /// </summary>
        [DataObjectField(false)]
        public string City
        {
            get
            {
                return DataConvert.ToString(this["CITY"], "");
            }
            set
            {
                this["CITY"] = value;
            }
        }

        [DataObjectField(false)]
        public string State
        {
            get
            {
                // Only DBNull is mapped to an empty string. Any other value is cast directly, so a
                // non-string column value throws InvalidCastException and a null passes through as
                // null.
                if (this["STATE"] == DBNull.Value)
                {
                    return string.Empty;
                }
                return (string)this["STATE"];
            }
            set
            {
                this["STATE"] = value;
            }
        }

        /// <summary>
        /// Data de inicio
        /// </summary>
        [DataObjectField(false)]
        public DateTime InitialDate
        {
            get
            {
                // An unset start date, whether DBNull or null, reads as DateTime.Now. It therefore
                // changes on every read until a value is stored, and it is indistinguishable from
                // a date actually set to that moment.
                if (this["INITIAL_DATE"] == DBNull.Value)
                {
                    return System.DateTime.Now;
                }
                if (this["INITIAL_DATE"] == null)
                {
                    return System.DateTime.Now;
                }
                return Convert.ToDateTime(this["INITIAL_DATE"]);
            }
            set
            {
                this["INITIAL_DATE"] = value;
            }
        }

        /// <summary>
        /// Nome do contato de emergência
        /// </summary>
        [DataObjectField(false)]
        public string EmergencyContact
        {
            get
            {
                // Only DBNull is mapped to empty here; any other value, null included, goes
                // straight to ToString.
                if (this["EMERGENCY_CONTACT"] != DBNull.Value)
                {
                    return this["EMERGENCY_CONTACT"].ToString();
                }
                return string.Empty;
            }

            set
            {
                this["EMERGENCY_CONTACT"] = value;
            }
        }

        /// <summary>
        /// Comentários gerais
        /// </summary>
        [DataObjectField(false)]
        public string Comments
        {
            get
            {
                return DataConvert.ToString(this["COMMENTS"], "");
            }
            set
            {
                this["COMMENTS"] = value;
            }
        }

        /// <summary>
        /// Comentários referente a instruções / indicações
        /// </summary>
        [DataObjectField(false)]
        public string ObsIndication
        {
            get
            {
                return DataConvert.ToString(this["OBS_INDICATION"], "");
            }
            set
            {
                this["OBS_INDICATION"] = value;
            }
        }

        [DataObjectField(false)]
        public decimal? Latitude
        {
            get
            {
                // DBNull becomes null so the nullable type can show "no coordinate". Any other
                // value is converted with Convert.ToDecimal.
                if (this["LATITUDE"] != DBNull.Value)
                {
                    return Convert.ToDecimal(this["LATITUDE"]);
                }
                else
                {
                    return null;
                }

            }
            set
            {
                // A null assigned here is stored as null on the row, not converted to DBNull.
                // SetCoordinates sends these values as query parameters.
                this["LATITUDE"] = value;
            }
        }

        [DataObjectField(false)]
        public decimal? Longitude
        {
            get
            {
                if (this["LONGITUDE"] != DBNull.Value)
                {
                    return Convert.ToDecimal(this["LONGITUDE"]);
                }
                else
                {
                    return null;
                }
            }
            set
            {
                this["LONGITUDE"] = value;
            }
        }

        [DataObjectField(false)]
        public bool IsSyncOn
        {
            get
            {
                // Read through DataObjectUtils.GetOrDefault with false as the fallback argument.
                // SetIsSyncOn writes the same column directly to the database as 1 or 0.
                return DataObjectUtils.GetOrDefault(this, "IS_SYNC_ON", false);
            }
            set
            {
                this["IS_SYNC_ON"] = value;
            }
        }

        /// <summary>
        /// Overrides of the base class members. Both name only the lowercase id column, and each
        /// read builds a fresh array.
        /// </summary>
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
            // Filters on NAME only, with the pattern built by SQLFormat.SuperLike. There is no
            // paging or ordering, unlike the overload that takes an offset and length.
            StringBuilder builder = new StringBuilder();
            string[] property = new string[] { "NAME" };
            builder.Append(" SELECT * ");
            builder.Append(" FROM ");
            builder.Append(" PERSON ");
            builder.Append(" WHERE ").Append(SQLFormat.SuperLike(property, strFind, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND));
            return DataObjectRow.DataSource(builder.ToString());
        }

        public override DataObject CreateNew()
        {
            return new Person();
        }

        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            // Takes the id out of an existing row, with 0 as DataConvert's second argument, and
            // reloads it with the role columns.
            return SelectRow(DataConvert.ToInt64(objOldDataRow["id"], 0));
        }

        public static DataRow SelectRow2(long id)
        {
            // Same joins as SelectRow(long) but returns only the person id and the four role ids.
            string strSql = string.Format(@"SELECT per.id,pup.id as pupil_id, emp.id as employee_id, v.id as visitor_id,pt.id as personal_trainer_id " +
                " FROM PERSON per " +
                " left join pupil pup on pup.person_id = per.id " +
                " left join employee emp on emp.person_id = per.id " +
                " left join visitor v on v.person_id = per.id " +
                " left join personal_trainer pt on pt.person_id = per.id " +
                " WHERE per.id={0}", id);
            DataSet set = DataObjectRow.DataSource(strSql);
            // Rows[0] throws IndexOutOfRangeException when no person has this id. When one of the
            // left joins matches several rows, only the first combined row comes back.
            return set.Tables[0].Rows[0];
        }

        public static DataRow SelectRow(long id)
        {
            // Each left join adds a role id column (pupil_id, employee_id, visitor_id,
            // personal_trainer_id) that is DBNull when the person has no row in that table, so
            // callers can tell the person's roles from one row.
            string strSql = string.Format(@"SELECT per.*,pup.id as pupil_id, emp.id as employee_id, v.id as visitor_id,pt.id as personal_trainer_id " +
                " FROM PERSON per " +
                " left join pupil pup on pup.person_id = per.id " +
                " left join employee emp on emp.person_id = per.id " +
                " left join visitor v on v.person_id = per.id " +
                " left join personal_trainer pt on pt.person_id = per.id " +
                " WHERE per.id={0}", id);
            DataSet set = DataObjectRow.DataSource(strSql);
            return set.Tables[0].Rows[0];
        }


        public static int GetCount()
        {
            // A throwaway Person is created only to get an instance on which to call
            // InternalExecuteScalar.
            var count = new Person()
                .InternalExecuteScalar("SELECT COUNT(ID) FROM PERSON");

            return Convert.ToInt32(count);
        }

        public static int GetCount(string strField, string strFindExpression)
        {
            // Unlike GetPagesCount, this counts rows of PERSON alone, filtering on one
            // caller-chosen column.
            var sql =
              new StringBuilder()
              .Append("SELECT COUNT(ID) FROM PERSON WHERE ")
              .Append(SQLFormat.SuperLike(strField, strFindExpression))
              .ToString();

            var count = new Person()
                .InternalExecuteScalar(sql);

            return Convert.ToInt32(count);
        }

        public static int GetPagesCount(int rowsPerPage, string strFind)
        {
            // Any person with no matching role row still counts, because the joins are left joins.
            // A person matching two visitor rows adds two to COUNT(per.ID). For example, 45 joined
            // rows at 20 rows per page are what CalculatePagesCount receives.
            Visitor visitor = new Visitor();
            StringBuilder builder = new StringBuilder();
            string[] property = new string[] { "NAME", "CODE", "MAIL" };
            builder.Append(" SELECT ");
            builder.Append(" COUNT(per.ID)");
            builder.Append(" FROM ");

            builder.Append(" PERSON PER  ");
            builder.Append(" left join pupil pup on pup.person_id = per.id ");
            builder.Append(" left join employee emp on emp.person_id = per.id ");
            builder.Append(" left join visitor v on v.person_id = per.id ");
            // The search runs across NAME, CODE and MAIL, the same three columns as the paged
            // SelectToGridView.
            builder.Append(" WHERE ").Append(SQLFormat.SuperLike(property, strFind, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND));
            string strSQL = builder.ToString();
            int totalRows = Convert.ToInt32(DataObjectRow.ExecuteScalar(strSQL));

            int pages = (int)DataObjectUtils.CalculatePagesCount(totalRows, rowsPerPage);
            return pages;
        }
       

        public static List<Person> SelectLimited(int offset, int limit)
        {
            // The limit and offset fragments sit between SELECT and the column list, so the paging
            // syntax is written ahead of the columns. With no ORDER BY, which rows fall in a given
            // page is up to the database.
            var sql =
             new StringBuilder()
             .Append("SELECT ")
             .Append(SQLFormat.Limit(limit))
             .Append(SQLFormat.OffSet(offset))
             .Append("* FROM PERSON")
             .ToString();

            // SelectInternal fills the list that is passed in. The result is recovered with as, so
            // a different return type would yield null rather than throw.
            var list = new Person()
                .SelectInternal(new List<Person>(), sql) as List<Person>;
            return list;
        }

        public static List<Person> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            // Same layout as SelectLimited, with a SuperLike filter on one caller-chosen column
            // appended after WHERE.
            var sql =
              new StringBuilder()
              .Append("SELECT ")
              .Append(" ").Append(SQLFormat.Limit(limit))
              .Append(SQLFormat.OffSet(offset))
              .Append("* FROM PERSON WHERE ")
              .Append(SQLFormat.SuperLike(strField, strFindExpression))
              .ToString();

            var list = new Person()
                .SelectInternal(new List<Person>(), sql) as List<Person>;
            return list;
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Person> SelectAll()
        {
            var list = new Person()
                .SelectInternal(new List<Person>(), "select * from PERSON") as List<Person>;
            return list;
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Person> SelectAll(long lngID)
        {
            // The id is written into the SQL text, so this returns a list that holds at most the
            // rows with that id.
            var list = new Person()
                .SelectInternal(new List<Person>(), "select * from PERSON where id=" + lngID.ToString()) as List<Person>;
            return list;
        }

        /// <summary>
        /// The DataObjectMethod attributes let data-binding components such as ObjectDataSource
        /// discover these static select, insert, update and delete entry points.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static Person Insert(Person t)
        {
            // The base Insert result is cast back to Person, which throws InvalidCastException if
            // it is anything else.
            return (Person)t.Insert();
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static Person Update(Person t)
        {
            return (Person)t.Update();
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(Person t)
        {
            t.Delete();
        }

        /// <summary>
        /// Seleciona a primeira brecha de codigo livre a partir de um codigo pré-definido
        /// </summary>
        /// <param name="lngStart">Codigo inicial</param>
        /// <returns>Proximo código valido</returns>
        public static long GetFreeCode(long lngStart)
        {
            // Scans codes at or above lngStart in ascending order and returns the first value not
            // taken. Starting ant one below lngStart means lngStart itself is free when the
            // smallest stored code is greater than it.
            long ant = lngStart - 1;

            //!Traz do banco somente os códigos em ordem
            var rows = DataObjectRow.Select("select code from person where code>=? order by code",  lngStart);

            foreach (var code in rows.Select(x => Convert.ToInt64(x["code"])))
            {
                // A step larger than 1 means a gap. With lngStart 100 and codes 100, 101, 103, ant
                // goes 99 → 100 → 101, then 103 − 101 = 2 returns 102. Repeated codes give a step
                // of 0 and are passed over.
                if ((code - ant) > 1)
                {
                    return ant + 1;
                }
                ant = code;
            }

            // Reached when there is no gap: either no codes exist at or above lngStart, which
            // returns lngStart, or the codes are contiguous, which returns one past the highest.
            return ant + 1;
        }

        public static Person Select(long lngPersonId)
        {

            var sql =
              new StringBuilder()
              .Append(" SELECT ")
              .Append(" *")
              .Append(" FROM")
              .Append(" PERSON")
              .Append(" WHERE id = ")
              .Append(lngPersonId)
              .ToString();

            var person = new Person();

            try
            {
                // The object returned by SelectInternal is cast to Person. Any exception goes back
                // to the caller through the catch block.
                person = (Person)person.SelectInternal(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return person;
        }

        public static Person GetFromPupilId(long lngPupilId)
        {
            Person objPerson = new Person();
            StringBuilder strBuilder = new StringBuilder();

            // The pupil id is matched inside the join's ON clause, so only the person linked to
            // that pupil row is selected.
            strBuilder.Append("SELECT per.* FROM PERSON per ");
            strBuilder.Append("INNER JOIN PUPIL pup ");
            strBuilder.Append("ON (pup.PERSON_ID = per.ID and pup.ID = ?);  ");


            // The result of SelectInternal is ignored; the method returns objPerson, which
            // SelectInternal filled, and it returns it whether or not a row matched.
            objPerson.SelectInternal(strBuilder.ToString(), lngPupilId);

            return objPerson;

        }

        public static Person GetFromPersonalTrainerId(long personaltrainerId)
        {
            Person objPerson = new Person();
            StringBuilder strBuilder = new StringBuilder();

            // Same lookup pattern as GetFromPupilId, joined through personal_trainer.
            strBuilder.Append("SELECT per.* FROM PERSON per ");
            strBuilder.Append("INNER JOIN personal_trainer pert ");
            strBuilder.Append("ON (pert.PERSON_ID = per.ID and pert.ID = ?);  ");


            objPerson.SelectInternal(strBuilder.ToString(), personaltrainerId);

            return objPerson;
        }

        public static Person GetFromVisitorId(long lngPupilId)
        {
            Person objPerson = new Person();
            StringBuilder strBuilder = new StringBuilder();

            // Same pattern, joined through the visitor table; the parameter holds a visitor id.
            strBuilder.Append("SELECT per.* FROM PERSON per ");
            strBuilder.Append("INNER JOIN visitor pup ");
            strBuilder.Append("ON (pup.PERSON_ID = per.ID and pup.ID = ?);  ");


            objPerson.SelectInternal(strBuilder.ToString(), lngPupilId);

            return objPerson;
        }
        public static Person GetFromEmployeeId(long lngEmployeeId)
        {
            Person objPerson = new Person();
            StringBuilder strBuilder = new StringBuilder();

            // Same pattern, joined through EMPLOYEE.
            strBuilder.Append("SELECT per.* FROM PERSON per ");
            strBuilder.Append("INNER JOIN EMPLOYEE emp ");
            strBuilder.Append("ON (emp.PERSON_ID = per.ID and emp.ID = ?);  ");


            objPerson.SelectInternal(strBuilder.ToString(), lngEmployeeId);

            return objPerson;
        }

        public static Person GetFromUserPassportId(long lngUserPassportId)
        {
            Person objPerson = new Person();
            StringBuilder strBuilder = new StringBuilder();

            // Same pattern, joined through USER_PASSPORT. Union deletes the USER_PASSPORT rows of
            // the person it removes.
            strBuilder.Append("SELECT per.* FROM PERSON per ");
            strBuilder.Append("INNER JOIN USER_PASSPORT up ");
            strBuilder.Append("ON (up.PERSON_ID = per.ID and up.ID = ?);  ");


            objPerson.SelectInternal(strBuilder.ToString(), lngUserPassportId);

            return objPerson;
        }


        /// <summary>
        /// Seleciona as personas que estão como aluno
        /// </summary>
        /// <returns></returns>
        public static List<Person> SelectAllPupilPersons(bool onlyEnabled = true)
        {
            List<object> param = new List<object>();
            // The inner join returns one copy of the person for each pupil row that points at it.
            string strsql = "SELECT PER.* FROM PUPIL PUP INNER JOIN PERSON PER ON PUP.PERSON_ID=PER.ID ";
            if (onlyEnabled)
            {
                // "Enabled" means a status numerically below PupilStatus.Off, so this filter
                // depends on the order of the status values.
                strsql += " WHERE PUP.STATUS < ? ";
                param.Add(Constants.PupilStatus.Off);
            }

            List<Person> list = new Person().SelectInternal(new List<Person>(), strsql, param.ToArray()) as List<Person>;
            return list;
        }

        /// <summary>
        /// Todos funcionários
        /// </summary>
        /// <returns></returns>
        public static List<DataRow> SelectAllEmployeePersons()
        {
            // Only employees with a non-zero status are returned, and each row carries just the
            // person id and name.
            string strsql = @"SELECT PER.id,per.name FROM EMPLOYEE EMP INNER JOIN "
               + " PERSON PER ON (EMP.PERSON_ID=PER.ID and emp.status<>0)";
            DataSet set = DataObjectRow.DataSource(strsql);

            // The rows are copied into a List so callers can use list operations on them.
            List<DataRow> list = set.Tables[0].Rows.Cast<DataRow>()
                .Select(row => row).ToList();
            return list;
        }

        public void SetCoordinates()
        {
            var sql =
               new StringBuilder()
               .Append("UPDATE PERSON PER SET LATITUDE=?, LONGITUDE=? WHERE PER.ID=?");

            // Only the two coordinate columns of this person's row are written. The current
            // property values are used, so null clears a coordinate and nothing else on the row is
            // saved.
            DataObjectRow.ExecuteNonQuery(sql.ToString(), this.Latitude, this.Longitude, this.Id);
        }

        /// <summary>
        /// Seleciona os alunos por bairro
        /// </summary>
        /// <returns></returns>
        public static DataSet SelectAllPupilDistricts(bool onlyEnabled = true)
        {
            List<object> param = new List<object>();
            var sql =
                new StringBuilder();

            // Counts pupils per district description. The inner join to DISTRICT leaves out
            // persons whose DISTRICT_ID matches no district.
            sql.Append("SELECT DIS.DESCRIPTION, COUNT(DIS.DESCRIPTION) AS SUBTOTAL   ");
            sql.Append("FROM PERSON PER ");
            sql.Append("INNER JOIN  PUPIL PUP  ON (PUP.PERSON_ID=PER.ID ) ");
            sql.Append("INNER JOIN DISTRICT DIS ON (DIS.ID = PER.DISTRICT_ID) ");

            if (onlyEnabled)
            {
                // The optional WHERE has to be appended before GROUP BY for the SQL to be valid.
                // It uses the same "below Off" rule as SelectAllPupilPersons.
                sql.Append(" WHERE PUP.STATUS < ?  ");
                param.Add(Constants.PupilStatus.Off);
            }

            sql.Append("GROUP BY DIS.DESCRIPTION ");


            DataSet set = DataObjectRow.DataSource(sql.ToString(), param.ToArray());
            return set;
        }

        internal static DataSet SelectDuplicates()
        {
            // Groups by the exact NAME value and returns each name held by more than one person,
            // along with how many persons hold it.
            var strSql =
                @"SELECT  COUNT(P.ID), p.NAME 
                               FROM person P 
                               GROUP BY P.NAME 
                               HAVING COUNT(P.ID)>1";

            DataSet set = DataObjectRow.DataSource(strSql);
            return set;
        }

        public static List<Person> SelectByName(string name, DateTime? birthDate = null)
        {
            List<object> param = new List<object>();
            // The name is matched exactly, not with LIKE, and the birth date narrows the match
            // only when one is given.
            String strsql = "SELECT * FROM PERSON P where P.name=?";
            param.Add(name);
            if (birthDate != null)
            {
                strsql += " and birth_date = ? ";
                param.Add(birthDate);
            }

            List<Person> list = new Person().SelectInternal(new List<Person>(), strsql, param.ToArray()) as List<Person>;
            return list;
        }

        internal static void UpdateDistrict(Person person, string strDistrict)
        {
            // Reuses the first district whose description matches. Otherwise it inserts a new
            // district and takes the id from the row that Insert returns.
            var list = District.SelectByDescription(strDistrict);
            if (list.Count > 0)
            {
                person.DistrictId = list[0].Id;
            }
            else
            {
                District district = new District();
                district.Description = strDistrict;
                var row = district.Insert();

                // This cast unboxes, so the inserted row's id has to be a boxed long at runtime.
                person.DistrictId = (long)row["id"];
            }

            // Update saves every field of the person, not only DistrictId.
            person.Update();
        }

        public static Person SelectByCode(long code)
        {
            // Ordering by id descending puts the highest id first when several persons share a
            // code.
            String strsql = "SELECT * FROM PERSON P where P.code=? order by id desc";

            Person per = new Person();

            per.SelectInternal(strsql, code);

            return per;
        }

        public static Person SelectByEmail(string email)
        {
            // Unlike IsEmailInUseByAnotherPerson, which compares MAIL exactly, this lookup builds
            // its condition with SQLFormat.Like.
            String strsql = "SELECT * FROM PERSON P where " + SQLFormat.Like("p.mail", email, false, false) + " order by id desc";

            Person per = new Person();

            per.SelectInternal(strsql);

            return per;
        }

        public DateTime LastUpdateDate
        {
            get
            {
                return DataConvert.ToDateTime(this["last_update_date"]);
            }
            set
            {
                this["last_update_date"] = value;
            }
        }

        /// <summary>
        /// Read-only property; no setter is defined, so this class only reads the column.
        /// </summary>
        public int FingerPrintsCount
        {
            get
            { 
                return DataConvert.ToInt32(this["finger_prints_count"], 0);
            }
        }

        public int AccessControlMode
        {
            get
            {
                return DataConvert.ToInt32(this["access_control_mode"], 0);
            }
            set
            {
                this["access_control_mode"] = value;
            }
        }

        public static void SetIsSyncOn(long personId, bool value)
        {
            // The flag is sent to the database as the integer 1 or 0.
            int bit = value ? 1 : 0;
            DataObjectRow.ExecuteNonQuery("UPDATE PERSON SET IS_SYNC_ON = ? WHERE ID = ?", bit, personId);
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(int offset, int length, string strFind)
        {
            // Paged form of the grid query. It searches NAME, CODE and MAIL and sorts by NAME, so
            // pages come back in a stable order.
            StringBuilder builder = new StringBuilder();
            string[] property = new string[] { "NAME", "CODE", "MAIL" };
            builder.Append(" SELECT ");
            builder.Append(SQLFormat.Limit(length));
            builder.Append(SQLFormat.OffSet(offset));
            // The id appears twice, as ID and person_id, and COALESCE turns a null COMMENTS into
            // an empty string for display.
            builder.Append(" per.ID,per.ID as person_id, PER.NAME, PER.code,pup.id as pupil_id, emp.id as employee_id, v.id as visitor_id,pt.id as personal_trainer_id,  COALESCE(PER.COMMENTS, '') AS COMMENTS ");
            builder.Append(" FROM ");

            builder.Append(" PERSON PER  ");
            builder.Append(" left join pupil pup on pup.person_id = per.id ");
            builder.Append(" left join employee emp on emp.person_id = per.id ");
            builder.Append(" left join visitor v on v.person_id = per.id ");
            builder.Append(" left join personal_trainer pt on pt.person_id = per.id ");
            builder.Append(" WHERE ").Append(SQLFormat.SuperLike(property, strFind, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND));
            builder.Append(" ORDER BY NAME");
            return DataObjectRow.DataSource(builder.ToString());
        }

        public static DataObjectRow SelectPersonToControl(long personId)
        {

            // The left join keeps a person with no district and fills DISTRICT_DESCRIPTION with
            // null; the id is returned under the alias PERSON_ID.
            var objDev = DataObjectRow.SelectSingle(@"SELECT PER.NAME,PER.BIRTH_DATE,PER.FINGER_PRINTS_COUNT,
                                  PER.GENDER,PER.RG,PER.CPF,MARITAL_STATUS,
                                  PER.ADDRESS,PER.CITY,PER.STATE,PER.PHONE,
                                  PER.CEP,PER.MAIL,PER.CELLPHONE,PER.BUSINESS_PHONE,
                                  PER.MOTHER_NAME,PER.MOTHER_PHONE,PER.FATHER_NAME,
                                  PER.FATHER_PHONE,PER.INITIAL_DATE,
                                  PER.CODE,
                                  PER.DISTRICT_ID,
                                  D.DESCRIPTION AS DISTRICT_DESCRIPTION,
                                  PER.COMMENTS,
                                  PER.OBS_INDICATION, PER.ID AS PERSON_ID, PER.PASS_CARD  
                                FROM PERSON PER LEFT JOIN DISTRICT D ON (D.ID = PER.DISTRICT_ID)
                                WHERE per.ID = ?", personId);

            return objDev;
        }

        /// <summary>
        /// Mescla as informações de um registro de pessoa com outra.
        /// </summary>
        /// <param name="personId1">Pessoa que vai ficar.</param>
        /// <param name="personId2">Pessoa para mover informações e excluir.</param>
        /// <param name="transaction"></param>
        public static void Union(long personId1, long personId2, IDbTransaction transaction)
        {
            // Every statement runs on the caller's transaction, so the moves and deletes commit or
            // roll back together. Committing is left to the caller. Person 2's own columns are not
            // copied onto person 1; only the rows that refer to person 2 are moved.
            DataObjectRow.ExecuteNonQuery("UPDATE DEAL SET PERSON_ID=? WHERE PERSON_ID=?", transaction, personId1, personId2);
            DataObjectRow.ExecuteNonQuery("UPDATE RECEIPT SET PERSON_ID=? WHERE PERSON_ID=?", transaction, personId1, personId2);
            DataObjectRow.ExecuteNonQuery("UPDATE PERSON_FINGER_PRINT SET PERSON_ID=? WHERE PERSON_ID=?", transaction, personId1, personId2);
            // A person-to-person link has two columns, so the first and the second person ids are
            // moved separately.
            DataObjectRow.ExecuteNonQuery("UPDATE REL_PERSON_WITH_PERSON SET FIRST_PERSON_ID=? WHERE FIRST_PERSON_ID=?", transaction, personId1, personId2);
            DataObjectRow.ExecuteNonQuery("UPDATE REL_PERSON_WITH_PERSON SET SECOND_PERSON_ID=? WHERE SECOND_PERSON_ID=?", transaction, personId1, personId2);
            DataObjectRow.ExecuteNonQuery("UPDATE PUPIL SET PERSON_ID=? WHERE PERSON_ID=?", transaction, personId1, personId2);
            DataObjectRow.ExecuteNonQuery("UPDATE VISITOR SET PERSON_ID=? WHERE PERSON_ID=?", transaction, personId1, personId2);
            DataObjectRow.ExecuteNonQuery("UPDATE EMPLOYEE SET PERSON_ID=? WHERE PERSON_ID=?", transaction, personId1, personId2);
            DataObjectRow.ExecuteNonQuery("UPDATE PERSONAL_TRAINER SET PERSON_ID=? WHERE PERSON_ID=?", transaction, personId1, personId2);
            DataObjectRow.ExecuteNonQuery("UPDATE ACCESS_TICKET SET PERSON_ID=? WHERE PERSON_ID=?", transaction, personId1, personId2);
            DataObjectRow.ExecuteNonQuery("UPDATE LOG_HISTORY SET PERSON_ID=? WHERE PERSON_ID=?", transaction, personId1, personId2);
            DataObjectRow.ExecuteNonQuery("UPDATE PERSON_MONEY_ACCOUNT SET PERSON_ID=? WHERE PERSON_ID=?", transaction, personId1, personId2);
            DataObjectRow.ExecuteNonQuery("UPDATE TICKET_SALE SET PERSON_ID=? WHERE PERSON_ID=?", transaction, personId1, personId2);
            DataObjectRow.ExecuteNonQuery("UPDATE TIMELINE_PERSON_SYNC SET PERSON_ID=? WHERE PERSON_ID=?", transaction, personId1, personId2);
            DataObjectRow.ExecuteNonQuery("UPDATE PERSON_CONTACT SET PERSON_ID=? WHERE PERSON_ID=?", transaction, personId1, personId2);
            DataObjectRow.ExecuteNonQuery("UPDATE SCHEDULE_EVENT SET PERSON_ID=? WHERE PERSON_ID=?", transaction, personId1, personId2);
            // Persons that person 2 registered are credited to person 1.
            DataObjectRow.ExecuteNonQuery("UPDATE person SET registered_by_PERSON_ID=? WHERE registered_by_PERSON_ID=?", transaction, personId1, personId2);

            // The deletes come last, after every listed reference has been moved. If both ids are
            // the same, the updates change nothing and this person's passport rows and PERSON row
            // are deleted.
            DataObjectRow.ExecuteNonQuery("DELETE FROM USER_PASSPORT WHERE PERSON_ID = ?", transaction, personId2);
            DataObjectRow.ExecuteNonQuery("DELETE FROM PERSON WHERE ID = ?", transaction, personId2);
        }

        public static IEnumerable<Person> SelectNotSyncedPersons(int count)
        {
            // count is written into the SQL text after FIRST, which caps how many unsynced persons
            // are returned.
            var strSql = string.Format(@"SELECT FIRST {0} * FROM PERSON WHERE IS_SYNC_ON = 0", count);
            // A direct cast is used here, unlike the as casts elsewhere, so a result of another
            // type throws InvalidCastException.
            var list = (List<Person>)new Person().SelectInternal(new List<Person>(), strSql);
            return list;
        }

        internal static object GetAccessControlMode(long personId)
        {
            // The int is returned boxed as object, with 0 as DataConvert's second argument.
            return DataConvert.ToInt32(DataObjectRow.ExecuteScalar("SELECT ACCESS_CONTROL_MODE FROM PERSON WHERE ID=?", personId), 0);
        }

        public static Person SelectByIntelliReserved(string intelliReserved) //!Necessáiro para a api
        {
            // Same pattern as SelectByCode, matching intelli_reserved exactly.
            String strsql = "SELECT * FROM PERSON P where P.intelli_reserved=? order by id desc";

            Person per = new Person();
            per.SelectInternal(strsql, intelliReserved);
            return per;
        }

        public string IntelliReserved
        {
            get
            {
                return DataConvert.ToString(this["intelli_reserved"], "");
            }
            set
            {
                this["intelli_reserved"] = value;
            }
        }

        public long RegisteredByPersonId
        {
            get
            {
                return DataConvert.ToInt64(this["registered_by_person_id"], 0);
            }
            set
            {
                this["registered_by_person_id"] = value;
            }
        }

        public static decimal GetMoneyAccount(long id, IDbTransaction transaction)
        {
            // Reads the balance through the given transaction, so it sees that transaction's
            // uncommitted changes.
            decimal money = DataConvert.ToDecimal(DataObjectRow.ExecuteScalar("SELECT MONEY_ACCOUNT FROM person WHERE ID = ?", transaction, id), 0, int.MaxValue);
            return money;
        }


        public static string GetName(long personId)
        {
            return DataConvert.ToString(DataObjectRow.ExecuteScalar("select name from person where id=?", personId),"");
        }

        public Pupil GetPupil()
        {
            // Each call runs a fresh lookup by this.Id; the result is not cached on the object.
            var pupil = Pupil.GetByPersonId(this.Id);

            return pupil;
        }

        public Employee GetEmployee()
        {
            var employee = Employee.GetByPersonId(this.Id);

            return employee;
        }

        public static bool IsEmailInUseByAnotherPerson(string mail, long personIdToExclude)
        {
            // MAIL is compared exactly. Excluding personIdToExclude lets a person being edited
            // keep their own address without it counting as a clash.
            var row = DataObjectRow
                .Select("SELECT FIRST 1 * FROM PERSON WHERE (MAIL = ?) AND (ID <> ?)", mail, personIdToExclude)
                .FirstOrDefault();
            bool isInUse = (row != null);
            return isInUse;
        }

        public static long GetCode(long personId)
        {
            String strsql = "SELECT code  FROM PERSON P where id = ? ";

            return DataConvert.ToInt64(DataObjectRow.ExecuteScalar(strsql, personId), 0);
        }

        public static Person SelectByCard(string strHex)
        {
            // Compares PASS_CARD with the argument exactly as given. The PassCard setter stores
            // uppercase.
            String strsql = "SELECT * FROM PERSON P where P.PASS_CARD=? order by id desc";

            Person per = new Person();
            per.SelectInternal(strsql, strHex);
            return per;
        }

        public static List<Person> GetPupilPersonListByStatus(EnumsUtil.EnumPupilStatus status)
        {
            List<object> param = new List<object>();
            String strsql = "SELECT PER.* FROM PUPIL PUP INNER JOIN PERSON PER ON PUP.PERSON_ID=PER.ID ";
          
                // Matches one exact status, unlike the "below Off" range filter in
                // SelectAllPupilPersons. The enum is passed as its int value.
                strsql += " WHERE PUP.STATUS = ? ";
                param.Add((int)status);

            List<Person> list = new Person().SelectInternal(new List<Person>(), strsql, param.ToArray()) as List<Person>;

            return list;
        }
    }
}
