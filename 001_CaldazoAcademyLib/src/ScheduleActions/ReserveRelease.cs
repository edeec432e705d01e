/*
 * Schedule action that stores a pupil-class enrollment id and, when executed, reloads that
 * enrollment and may disenroll the pupil.
 */
using System;
using System.Globalization;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.Lib.ScheduleActions
{
    public class ReserveRelease : ScheduleActionTask
    {
        private long _relPupilClassId;

        public long RelPupilClassId
        {
            get { return _relPupilClassId; }
            set { _relPupilClassId = value; }
        }

        public override DateTime ExecuteDate { get; set; }

        /// <summary>
        /// Content writes the enrollment id as an invariant-culture string, and the setter parses
        /// it back with Convert.ToInt64, which throws FormatException on non-numeric text.
        /// </summary>
        public override string Content
        {
            get
            {
                return RelPupilClassId.ToString(CultureInfo.InvariantCulture);                
            }
            set
            {

                RelPupilClassId = Convert.ToInt64(value);                
            }
        }
        public override bool Execute()
        {
            //Executa ação para retirar matriculado de turma, caso ainda esteja como reserva
            RelPupilClass relPupilClass = new RelPupilClass(RelPupilClassId);
            
            // Disenrolls only when SchemeItemId is -10; Execute returns true in either case.
            if (relPupilClass.SchemeItemId == -10L)
            {
                PupilUtil.DisenrollPupil(RelPupilClassId);
            }
            
            return true;
        }
    }
}
