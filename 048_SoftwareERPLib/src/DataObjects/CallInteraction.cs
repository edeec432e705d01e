/*
 * Maps rows of the call_interaction table onto a typed object over a base DataObject that keeps
 * column values by name. Each property reads and writes one column through the base indexer,
 * converting with System.Convert. The static methods wrap the base select, insert, update and
 * delete, and their DataObjectMethod attributes expose them for data-source binding. CreateNew,
 * ReadOnlyFields and PrimaryKeyFields tell the base which type to build and how to treat the id
 * column.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace SoftwareERP.Lib.DataObjects
{
    [DataObject]
    public class CallInteraction : DataObject
    {
        public CallInteraction()
            : base("call_interaction", null)
        {
        }

        /// <summary>
        /// id da tabela
        /// </summary>
        public Int64 ID
        {
            // Convert.ToInt64 turns a null value into 0.
            get { return Convert.ToInt64(base["id"]); }
            set { base["id"] = value; }
        }

        public bool IsPosted
        {
            get { return Convert.ToBoolean(base["is_posted"]); }
            set { base["is_posted"] = value; }
        }

        /// <summary>
        /// é referente a qual chamada de serviço
        /// </summary>
        public Int64 CallServiceId
        {
            get { return Convert.ToInt64(base["call_service_id"]); }
            set { base["call_service_id"] = value; }
        }

        public int Direction
        {
            get { return Convert.ToInt32(base["direction"]); }
            set { base["direction"] = value; }
        }

        public string Author
        {
            // Convert.ToString turns a null value into an empty string.
            get { return Convert.ToString(base["author"]); }
            set { base["author"] = value; }
        }

        public string Content
        {
            get { return Convert.ToString(base["content"]); }
            set { base["content"] = value; }
        }

        public DateTime Date
        {
            // Convert.ToDateTime turns a null value into DateTime.MinValue.
            get { return Convert.ToDateTime(base["date"]); }
            set { base["date"] = value; }
        }

        public override Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject CreateNew()
        {
            return new CallInteraction();
        }

        protected override string[] ReadOnlyFields
        {
            get
            {
                // Marks id as read-only for the base class, so callers do not supply it on writes.
                return new string[] { "id" };
            }
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<CallInteraction> SelectByCallServiceID(long lngCallServiceID)
        {
            // The `?` placeholder is filled from the argument array, and ordering by date returns
            // a call's interactions in chronological order.
            String strQuery = "select * from call_interaction where call_service_id=? order by date";

            // SelectInternal fills the supplied list; the `as` cast yields null if the result is
            // not a List<CallInteraction>.
            List<CallInteraction> lstObjects = new CallInteraction().SelectInternal(
                new List<CallInteraction>(), strQuery, new object[] { lngCallServiceID }) as List<CallInteraction>;

            return lstObjects;
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<CallInteraction> SelectByID(long lngID)
        {
            String strQuery = "select * from call_interaction where id=?";

            // Returns a list even though id is the primary key, so it holds at most one row.
            return new CallInteraction().SelectInternal(new List<CallInteraction>(), strQuery, new object[] { lngID })
                as List<CallInteraction>;
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static CallInteraction Update(CallInteraction objCallInteraction)
        {
            // The `as` cast gives null if the base Update returns something that is not a
            // CallInteraction.
            return objCallInteraction.Update() as CallInteraction;
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static CallInteraction Insert(CallInteraction objCallInteraction)
        {
            // Returns the same instance passed in, so the caller sees any fields the insert set on
            // it.
            objCallInteraction.Insert();
            return objCallInteraction;
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(CallInteraction objCallInteraction)
        {
            objCallInteraction.Delete();
        }

        protected override string[] PrimaryKeyFields
        {
            get
            {
                // id identifies the row for the base class's update and delete.
                return new string[] { "id" };
            }
        }

    }
}
