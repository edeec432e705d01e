/*
 * Wraps a single ICMSTot block for serialization. The constructor pre-creates it so callers can
 * set totals without null checks.
 */
using System;
using System.Xml.Serialization;

namespace NfeLib.Models.NfeXml
{
    [System.SerializableAttribute()]
    public class Total
    {
        private IcmsTotal iCMSTotField;

        /// <summary>
        /// Assigned through the property, so ICMSTot is non-null until a caller sets it to null.
        /// </summary>
        public Total()
        {
            this.ICMSTot = new IcmsTotal();
        }
        public IcmsTotal ICMSTot
        {
            get
            {
                return this.iCMSTotField;
            }
            set
            {
                this.iCMSTotField = value;
            }
        }
    }

}
