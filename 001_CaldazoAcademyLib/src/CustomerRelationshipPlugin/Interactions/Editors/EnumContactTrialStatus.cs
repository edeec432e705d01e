/*
 * Lists trial contact statuses with display descriptions, valued 0, 10 and 20.
 */
using System.ComponentModel;

namespace CustomerRelationshipPlugin.Interactions.Editors;
public enum EnumContactTrialStatus
{
    [Description("Agendada")]
    Scheduled,

    [Description("Compareceu")]
    Attended = 10,

    [Description("Não compareceu")]
    Missed = 20
}
