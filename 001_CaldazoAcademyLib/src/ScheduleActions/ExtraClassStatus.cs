/*
 * A scheduled task that, when executed, sets a pupil class's ExtraClassStatus to a stored value
 * and saves it; the class id and the status travel together as the Content string.
 */
using System;
using System.Globalization;

using Caldazo.Academy.Lib.DataObjects;

using ControlsLib.DesignPattern;

using Caldazo.Academy.Lib.Singleton;

namespace Caldazo.Academy.Lib.ScheduleActions
{
    internal class ExtraClassStatus : ScheduleActionTask
    {
        private long _pupilClassId;
        private int _status;

        public long PupilClassId
        {
            get { return _pupilClassId; }
            set { _pupilClassId = value; }
        }

        public int Status
        {
            get { return _status; }
            set { _status = value; }
        }

		public override DateTime ExecuteDate { get; set; }

    	public override string Content
        {
            get
            {
                // Serialised as id, ';', two spaces, then the status; for example, class 42 with
                // status 3 gives "42;  3".
                return PupilClassId.ToString(CultureInfo.InvariantCulture) + ";  " + Status;
            }
            set
            {
                // Parsing splits on ';', and Convert.ToInt32 accepts the leading spaces, so "42;
                // 3" reads back as 42 and 3; Content without a ';' throws.
                var splited = value.Split(';');
                PupilClassId = Convert.ToInt64(splited[0]);
                Status = Convert.ToInt32(splited[1]);
            }
        }

        public override bool Execute()
        {
            var pupilClass = new PupilClass(PupilClassId);
            pupilClass.ExtraClassStatus = Status;
            pupilClass.Update();
            return true;
        }
    }
}
