/*
 * Maps REL_CLASSES_SCHEDULE rows, each linking a classes schedule id to a pupil class id. It
 * offers lookups by schedule and by schedule plus pupil, and passes insert, update and delete to
 * the base class. Properties read and write columns by name through the base indexer using
 * Convert, so reading a null column throws. The read-only and primary key fields are named in
 * lowercase as id, while the Id property uses ID.
 */
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System;
using System.ComponentModel;
using System.Data;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class RelClassesSchedule : DataObject
    {
        #region Construct

        public RelClassesSchedule()
            : base("REL_CLASSES_SCHEDULE", null)
        {
        }

        public RelClassesSchedule(long lngID)
            : this()
        {
            string strSQL = string.Format("SELECT * FROM REL_CLASSES_SCHEDULE WHERE id={0}", lngID);
            SelectInternal(strSQL);
        }

        #endregion



        #region Properties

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
        /// Both link columns carry the key flag for data-binding tools, while PrimaryKeyFields
        /// lists only id.
        /// </summary>
        [DataObjectField(true)]
        public long ClassesScheduleId
        {
            get
            {
                return Convert.ToInt64(this["CLASSES_SCHEDULE_ID"]);
            }
            set
            {
                this["CLASSES_SCHEDULE_ID"] = value;
            }
        }

        [DataObjectField(true)]
        public long PupilClassId
        {
            get
            {
                return Convert.ToInt64(this["PUPIL_CLASS_ID"]);
            }
            set
            {
                this["PUPIL_CLASS_ID"] = value;
            }
        }

        #endregion

        #region Overridden methods

        public override DataObject CreateNew()
        {
            return new RelClassesSchedule();
        }

        protected override string[] ReadOnlyFields
        {
            get
            {
                string[] strFlds = { "id" };
                return strFlds;
            }
        }

        protected override string[] PrimaryKeyFields
        {
            get
            {
                string[] strFlds = { "id" };
                return strFlds;
            }
        }



        #endregion Overridden methods

        #region Static methods

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select)]
        public static System.Collections.Generic.List<RelClassesSchedule> SelectAll()
        {
            // Returns every link row with no filter.
            return new RelClassesSchedule().SelectInternal(new System.Collections.Generic.List<RelClassesSchedule>(), "select * from REL_CLASSES_SCHEDULE") as
                System.Collections.Generic.List<RelClassesSchedule>;
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select)]
        public static System.Collections.Generic.List<RelClassesSchedule> SelectByClassesSchedule(long classesScheduleId)
        {
            // The schedule id is bound as a parameter, so the result holds only links for that
            // schedule.
            return new RelClassesSchedule().SelectInternal(new System.Collections.Generic.List<RelClassesSchedule>(), 
                        "select * from REL_CLASSES_SCHEDULE where classes_schedule_id = ?  ", classesScheduleId) as
                System.Collections.Generic.List<RelClassesSchedule>;
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select)]
        public static System.Collections.Generic.List<RelClassesSchedule> SelectByClassesScheduleAndPupil(long classesScheduleId, long pupilId)
        {
            // Reaches the pupil through rel_pupil_class and keeps only links whose pupil class
            // includes the given pupil. Selecting rcs.* keeps the columns this class maps; if
            // several rel_pupil_class rows pair the pupil with one pupil class, the link is
            // returned once per such row.
            return new RelClassesSchedule().SelectInternal(new System.Collections.Generic.List<RelClassesSchedule>(), 
                        @"select rcs.* from REL_CLASSES_SCHEDULE rcs 
                            inner join  rel_pupil_class rpc on (rpc.pupil_class_id=rcs.pupil_class_id )
                            where rcs.classes_schedule_id = ? and rpc.pupil_id=?  ", 
                        classesScheduleId,pupilId) as
                System.Collections.Generic.List<RelClassesSchedule>;
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Insert)]
        public static RelClassesSchedule Insert(RelClassesSchedule t)
        {
            // The base Insert returns a DataObject, which is cast back to this type.
            return (RelClassesSchedule)t.Insert();
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Update)]
        public static RelClassesSchedule Update(RelClassesSchedule t)
        {
            // Like Insert, the base result is cast back to this type.
            return (RelClassesSchedule)t.Update();
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Delete)]
        public static void Delete(RelClassesSchedule t)
        {
            // Deletion goes through the base class, which identifies the row by the id key.
            t.Delete();
        }

        #endregion Static methods
    }
}
