/*
 * Level of physical activity: sedentary, occasional or frequent. The values are 0, 2 and 3, and no
 * member has the value 1.
 */
using System.ComponentModel;


namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums
{
    public enum ActivitiesStatus
    {
        [Description("Sedentário")]
        None = 0,
        [Description("Pratica Atividades Eventualmente")]
        Medium = 2,
        [Description("Pratica Atividades com Frequência")]
        Higth = 3,
    }
}
