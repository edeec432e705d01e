/*
 * Treino holds an employee id, a description and a list of DataObjectRow series, created empty so
 * callers can add rows without a null check.
 */
using AcademyLib;
using AcademyLib.Biblioteca.ControlsLib;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using TalnoZa;
using Jurassic;
using Jurassic.Library;
using Newtonsoft.Json;

using System.Collections.Generic;
using System.ComponentModel;

using System.Windows.Forms;

namespace DALRIRA
{
    class Treino
    {
        public long EmployeeId { get; set; }
        public string Description;
        public List<DataObjectRow> Series = new List<DataObjectRow>();
        public Treino()
        {

        }
    }
}
