/*
 * Maps rows of the PERSON_PICTURE table, which hold an image as bytes for a person, and adds
 * static lookups on top of the base DataObject's select, insert and update. The Picture property
 * converts between the stored byte array and a System.Drawing Image in both directions. SetPicture
 * is the write path. It loads the row for a person id, then either inserts a new row or updates
 * the one it found. It writes nothing when there is neither a row nor a picture.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.ComponentModel;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.Drawing;
using System.IO;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class PersonPicture : DataObject
    {
        public PersonPicture()
            :
            base("PERSON_PICTURE")
        {}

        /// <summary>
        /// Loads the row whose ID equals lngID. The id is formatted into the SQL text as digits.
        /// </summary>
        public PersonPicture(long lngID)
            : this()
        {
            string strSQL = String.Format("select * from PERSON_PICTURE where id={0}", lngID);

            SelectInternal(strSQL);
        }

        #region Propriedades Do Banco
        [DataObjectField(true)]
        public long Id
        {
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        [DataObjectField(false)]
        public long PersonId
        {
            get { return Convert.ToInt64(this["PERSON_ID"]); }
            set { this["PERSON_ID"] = value; }
        }

        [DataObjectField(false)]
        public Image Picture
        {
            get 
            { 
                // A missing value, or a value that is not a byte array, makes the cast yield null.
                // The getter returns null in those cases and for an empty array.
                var array = this["PICTURE"] as byte[];
                if (array == null 
                || array.Length == 0)
                {
                    return null;
                }

                // The stream is not disposed, because an Image made by Image.FromStream keeps
                // reading from its stream while the image is in use.
                var stream = new MemoryStream(array);
                return Image.FromStream(stream);
            }
            set 
            {
                // ImageConverter turns the Image into a byte array, the same form the getter reads
                // back.
                var imgConverter = new ImageConverter();
                this["PICTURE"] = imgConverter.ConvertTo(value, typeof(byte[]));
            }
        }
        #endregion

        public override DataObject CreateNew()
        {
            return new PersonPicture();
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

        #region Metodos statics comuns DataObject
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<PersonPicture> SelectAll()
        {
            return new PersonPicture().SelectInternal(new List<PersonPicture>(), "select * from PERSON_PICTURE") as List<PersonPicture>;
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static PersonPicture Insert(PersonPicture r)
        {
            return (PersonPicture)r.Insert();
        }
        #endregion

        #region Metodos Select

        public static DataObjectRow Select(long lngID)
        {
            StringBuilder strSQL = new StringBuilder();

            strSQL.Append(" SELECT rpa.id,rpa.employee_id,a.name as employee_name");
            strSQL.Append(" FROM PERSON_PICTURE rpa INNER JOIN  employee a ON (rpa.employee_id=a.id) ");
            strSQL.Append(" WHERE  rpa.ID=").Append(lngID);

            DataObjectRow objData = null;

            try
            {
                objData = DataObjectRow.SelectSingle(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return objData;
        }

        public static DataObjectRow SelectRow(DataRow row)
        {
            StringBuilder strSQL = new StringBuilder();

            strSQL.Append(" SELECT rpa.*,p.code as employee_code,p.name as employee_name");
            strSQL.Append(" FROM PERSON_PICTURE rpa INNER JOIN  employee e ON (rpa.employee_id=e.id) ");
            strSQL.Append("                             INNER JOIN  person p ON (e.person_id=p.id) ");
            strSQL.Append(" WHERE rpa.id=").Append(DataConvert.ToInt64(row["id"], 0));

            return DataObjectRow.SelectSingle(strSQL.ToString());
        }

        /// <summary>
        /// Queries by person_id with a positional parameter. The new instance is returned whether
        /// or not a row matched, so callers get an object, never null.
        /// </summary>
        public static PersonPicture SelectByPerson(long personId)
        {
            PersonPicture personPicture = new PersonPicture();
            personPicture.SelectInternal("select * from person_picture where person_id=?", personId);

            return personPicture;
        }
        #endregion

        /// <summary>
        /// The id argument is a person id, not a picture id: it is matched against person_id and
        /// stored in PersonId on insert. Example: for person 12 with no picture row and a non-null
        /// image, a row with PERSON_ID 12 is inserted. A second call with a new image for person 12
        /// finds that row and updates it.
        /// </summary>
        public static void SetPicture(long id, Image picture)
        {
            var personPicture = new PersonPicture();
            personPicture.SelectInternal("select * from person_picture where person_id=?", id);

            // An Id of zero or less after the lookup counts as no existing row. With no picture to
            // store, there is nothing to write.
            if (personPicture.Id <= 0
            && picture == null)
            {
                return;
            }

            if (personPicture.Id <= 0)
            {
                personPicture.PersonId = id;
                personPicture.Picture = picture;
                personPicture.Insert();
            }
            else
            {
                personPicture.Picture = picture;
                personPicture.Update();
            }
        }
    }
}
