namespace Caldazo.Academy.Lib.DataObjects
{
    /// <summary>
    /// Names of the tables and columns that the DataObjects build their SQL from.
    /// </summary>
    public static class DTB
    {
        public const string ACTIVITY = "ACTIVITY";
        public const string DISTRICT = "DISTRICT";
        /// <summary>
        /// Column names repeat across tables: DISTRICT and INDICATION both use ID and DESCRIPTION.
        /// SQL joining these tables must qualify the column with its table.
        /// </summary>
        public const string DISTRICT_DESCRIPTION = "DESCRIPTION";
        public const string DISTRICT_ID = "ID";
        public const string EMPLOYEE = "EMPLOYEE";
        public const string INDICATION = "INDICATION";
        public const string INDICATION_DESCRIPTION = "DESCRIPTION";
        public const string INDICATION_ID = "ID";
        public const string PERSON = "PERSON";
        public const string PUPIL = "PUPIL";
        public const string PUPIL_CLASS = "PUPIL_CLASS";
        public const string PUPIL_EXTRA_CLASSES = "PUPIL_EXTRA_CLASSES";
        public const string ROOM = "ROOM";
    }
}
