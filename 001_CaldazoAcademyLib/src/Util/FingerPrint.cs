/*
 * Carries a fingerprint template with its person, finger, format and a loading priority, in a
 * data-contract form that can be serialized. It is built either from a stored fingerprint record,
 * which costs a lookup of the person's code, or from a verification query row whose extra columns
 * decide Priority. SelectAll runs that query for one or more template formats, skips rows whose Id
 * is already listed and drops rows ranked 7. AddFingerPrint goes the other way and stores a new
 * fingerprint record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Caldazo.Academy.Lib.DataObjects;

namespace Caldazo.Academy.Lib.Util
{
    [DataContract]
    public class FingerPrint
    {
        #region Properties

        [DataMember]
        public long Id;
        [DataMember]
        public short Finger = 1;
        [DataMember]
        public long PersonId;
        [DataMember]
        public byte[] Template;
        [DataMember]
        public EnumTemplateType TemplateType;
        [DataMember]
        public long Code;
        /// <summary>
        /// Priority keeps this default of 5 in the record-based and parameterless constructors;
        /// only the row constructor computes it.
        /// </summary>
        [DataMember]
        public short Priority = 5;

        #endregion
        #region Constructors

        /// <summary>
        /// Copies the stored record field by field; Code needs an extra person lookup through
        /// Person.GetCode.
        /// </summary>
        public FingerPrint(PersonFingerPrint personFingerPrint)
        {
            Id = personFingerPrint.Id;
            Finger = personFingerPrint.Finger;
            Template = personFingerPrint.Template;
            TemplateType = (EnumTemplateType)personFingerPrint.TemplateType;
            PersonId = personFingerPrint.PersonId;
            Code = Person.GetCode(personFingerPrint.PersonId);
        }

        /// <summary>
        /// Reads one row of the verification query; the "as" cast leaves Template null when the
        /// column is not a byte array.
        /// </summary>
        public FingerPrint(Bridevan.Biblioteca.DatabaseLib.DataObject.DataObjectRow row)
        {
            Id = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt64(row["id"]);
            Finger = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt16(row["finger"]);
            Template = row["template"] as byte[];
            TemplateType = (EnumTemplateType)Convert.ToInt16(row["template_type"]);
            PersonId = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt64(row["person_id"]);
            Code = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt64(row["code"]);
            Priority = 0;
            // Ranks 0 to 7, with earlier tests winning. With xdia 0: person_type 0 and total above
            // 8 gives 0, person_type 0 alone gives 1, total above 8 alone gives 2, else 3.
            // Otherwise: person_type 0 with status below 10 gives 4, status below 10 gives 5,
            // total above 0 or person_type other than 1 gives 6, else 7. For example, xdia 1,
            // status 10, total 0 and person_type 1 give 7.
            if (Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt32(row["xdia"]) == 0)
            {
                if ((Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt32(row["total"]) > 8) && (Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt32(row["person_type"]) == 0))
                    Priority = 0;
                else if (Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt32(row["person_type"]) == 0)
                    Priority = 1;
                else if (Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt32(row["total"]) > 8)
                    Priority = 2;
                else
                    Priority = 3;
            }
            else
            {
                if ((Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt32(row["person_type"]) == 0) && (Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt32(row["status"]) < 10))
                    Priority = 4;
                else if (Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt32(row["status"]) < 10)
                    Priority = 5;
                else if ((Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt32(row["total"]) > 0) || (Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt32(row["person_type"]) != 1))
                    Priority = 6;
                else
                    Priority = 7;
            }
        }

        public FingerPrint()
        {
        }

        #endregion
        #region Methods

        public static List<FingerPrint> SelectAll(EnumTemplateType enumTemplateType)
        {
            // Wraps the single format in an array for the overload below.
            return SelectAll(new[] { enumTemplateType });
        }

        public static List<FingerPrint> SelectAll(EnumTemplateType[] enumTemplateTypes)
        {
            try
            {
                // Format enum values reach the query as their integer codes.
                var listItems = PersonFingerPrint.SelectToVerification(enumTemplateTypes.Select(item => ((int)item)).ToArray());

                var finalList = new List<FingerPrint>();
                foreach (var row in listItems)
                {
                    // A linear scan over the list built so far skips any row whose Id was already
                    // added, so the earliest accepted row for an Id wins.
                    if (finalList.All(item => item.Id != Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt64(row["id"])))
                    {
                        var fingerPrint = new FingerPrint(row);
                        // Rank 7 rows are discarded, so only ranks 0 to 6 reach the caller.
                        if (fingerPrint.Priority < 7) finalList.Add(fingerPrint);
                    }
                }

                return finalList;
            }
            catch (Exception e)
            {
                // Any failure is written to the trace and turns into a null result rather than an
                // exception, so callers must handle null as well as an empty list.
                System.Diagnostics.Trace.WriteLine(string.Format("Erro na Inicailização do Leitor Digital ({0})\r\n\r\n{1}", typeof(FingerPrint).FullName, e));
                return null;
            }
        }

        /// <summary>
        /// Only PersonId, Finger, Template and TemplateType are stored; the argument's Id, Code and
        /// Priority are not written.
        /// </summary>
        public static void AddFingerPrint(FingerPrint fingerPrint)
        {
            var personFingerPrint = new PersonFingerPrint
                                        {
                                            PersonId = fingerPrint.PersonId,
                                            Finger = fingerPrint.Finger,
                                            Template = fingerPrint.Template,
                                            TemplateType = (short)fingerPrint.TemplateType
                                        };
            personFingerPrint.Insert();
        }

        #endregion

        #region Nested type: EnumTemplateType

        [DataContract]
        public enum EnumTemplateType
        {
            [EnumMember]
            Nitgen = 0,
            [EnumMember]
            Suprema = 1,
            [EnumMember]
            DigitalPersonaOneTouch = 2,
            [EnumMember]
            DigitalPersonaPlatinum = 3,
            [EnumMember]
            IntelliFingerPrint = 4,
            [EnumMember]
            DigitalPersonaGold = 5,
            [EnumMember]
            Secugen = 6,
            [EnumMember]
            Teltevel = 7,
            // Formats the device parts read and write (Virdi, Garvedex, Suprema, DigitalPersona,
            // Nitgen/SecuGen ISO and ANSI minutiae, TopData).
            [EnumMember]
            Virdi30 = 8,
            [EnumMember]
            Finger = 9,
            [EnumMember]
            Alternative = 10,
            [EnumMember]
            SuprimaAC10 = 11,
            [EnumMember]
            DIGITAL_PERSONA_4500 = 12,
            [EnumMember]
            ISO = 13,
            [EnumMember]
            ANSI = 14,
            [EnumMember]
            LIV = 15,
            [EnumMember]
            Bridevan = 16,
            [EnumMember]
            Normal = 17,
            [EnumMember]
            Fmd_ISO = 18
        }

        #endregion
    }
}
