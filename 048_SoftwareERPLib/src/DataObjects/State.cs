/*
 * Maps rows of the state table to typed objects with a name, a short name and an IBGE code. It
 * also offers static lookups by id, by an object convertible to an id, and by IBGE code, plus a
 * DataSet of all states sorted by name. That DataSet can carry an extra first row with id -1.
 * Inserts, updates and deletes pass the call to the base instance methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace SoftwareERP.Lib.DataObjects
{
    [DataObject(true)]
    public class State : DataObject
    {
        public State()
            : base("STATE")
        {
        }

        public State(long lngStateID)
            : this()
        {
            // Loads the row with this id into the new instance, bound as a parameter.
            SelectInternal("SELECT * FROM state WHERE id=?", lngStateID);
        }

        public long ID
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

        public string Name
        {
            get
            {
                // DBNull.ToString() is an empty string, so a NULL name reads as "".
                return this["name"].ToString();
            }
            set
            {
                this["name"] = value;
            }
        }

        public string ShortName
        {
            get
            {
                return this["short_name"].ToString();
            }
            set
            {
                this["short_name"] = value;
            }
        }

        public long IbgeCode
        {
            get
            {
                // A NULL ibge_code reads as 0.
                if (this["ibge_code"] == DBNull.Value)
                    return 0;
                else
                    return Convert.ToInt64(this["ibge_code"]);
            }
            set
            {
                this["ibge_code"] = value;
            }
        }

        public override DataObject CreateNew()
        {
            return new State();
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

        #region DataSelect
        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static DataSet SelectAll()
        {
            // Same as SelectAll(false), which returns the states without the extra row.
            return SelectAll(false);
        }

        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static DataSet SelectAll(bool blnWithAll)
        {
            DataSet dts = SoftwareErpDataObjectRow.DataSource("select * from state order by name");

            // When asked for, a row with id -1 and name "Todas" goes in at index 0, ahead of the
            // sorted states. It exists only in the returned DataSet, and its other columns keep
            // their DataTable defaults.
            if (blnWithAll)
            {
                DataRow rw = dts.Tables[0].NewRow();

                rw["id"] = -1;
                rw["name"] = "Todas";
                dts.Tables[0].Rows.InsertAt(rw, 0);
            }

            return dts;
        }
        #endregion

        #region Select
        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static List<State> SelectByID(long lngID)
        {


            string sqlexp = "select * from state where id=?";

            return new State().SelectInternal(new List<State>(), sqlexp, new object[1] { lngID }) as List<State>;

        }



        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static List<State> SelectByObject(object objState)
        {

            string sqlexp = "select * from state where id=?";

            // Convert.ToInt64 maps null to 0 and throws FormatException on a non-numeric string.
            return new State().SelectInternal(new List<State>(), sqlexp, Convert.ToInt64(objState)) as List<State>;

        }
        #endregion


        #region BaseMethodResources
        [DataObjectMethodAttribute(DataObjectMethodType.Update)]
        public static void Update(State objState)
        {
            objState.Update();
        }

        [DataObjectMethodAttribute(DataObjectMethodType.Insert)]
        public static void Insert(State objState)
        {

            objState.Insert();
        }

        [DataObjectMethodAttribute(DataObjectMethodType.Delete)]
        public static void Delete(State objState)
        {
            objState.Delete();
        }
        #endregion

        public static State SelectByIbgeCode(long lngIbgeCode)
        {
            State objState = new State();
            // Returns the new instance whether or not a row matched, never null, so callers must
            // check the loaded fields themselves.
            objState.SelectInternal("SELECT * FROM state WHERE ibge_code=?", lngIbgeCode);
            return objState;
        }

    }
}
