using System;
using Caldazo.Academy.Lib.EnumsUtil;

namespace CustomerRelationshipPlugin.Interactions.Editors
{
    /// <summary>
    /// Carries the contact status that PersonContactMainEditor.StatusChanged reports.
    /// </summary>
    public class StatusChangedArgs : EventArgs
    {
        public StatusChangedArgs(EnumPersonContactStatus eventInfo)
        {
            EventInfo = eventInfo;
        }

        public EnumPersonContactStatus EventInfo { get; private set; }
    }
}
