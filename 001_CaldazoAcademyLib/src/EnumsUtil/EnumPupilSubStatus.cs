/*
 * Secondary status of a pupil, with each member labelled in Portuguese. The values fall into
 * bands: 1 to 3, 21 to 23, 31 to 33 and 111 to 114. Every Ex member sits in the last band. None is
 * zero and is the default.
 */
using System.ComponentModel;


namespace Caldazo.Academy.Lib.EnumsUtil
{
    public enum EnumPupilSubStatus
    {
        [Description("-")]
        None = 0,
        [Description("Adimplente")]
        Adimplente = 1,
        [Description("Inadimplente")]
        Inadimplente = 2,
        [Description("Aula Avulsa")]
        LooseClass = 3,
        [Description("Comum")]
        Felow = 21,
        [Description("Funcionário")]
        Employee = 22,
        [Description("Ex Funcionário")]
        ExEmployee = 23,
        [Description("Resgate")]
        Resgate = 31,
        [Description("Aluno Novo")]
        NewPupil = 32,
        [Description("Aula Experimental")]
        Experimental = 33,
        [Description("Ex Contrato")]
        ExContract = 111,
        [Description("Ex Prospecto")]
        ExProspect = 112,
        [Description("Ex Bolsista")]
        ExFellow = 113,
        [Description("Ex Aula Avulsa")]
        ExLooseClass = 114
    }
}
