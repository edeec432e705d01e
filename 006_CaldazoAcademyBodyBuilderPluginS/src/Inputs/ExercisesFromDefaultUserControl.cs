using TalnoZa.KurupiText;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{ 
    using System.Data;
    using Caldazo.Academy.Lib.DataObjects;
    using Caldazo.Academy.Lib.RegistryData;
    using TalnoZa.Patterns;
    using Bridevan.Biblioteca.DatabaseLib.Util;
    public partial class ExercisesFromDefaultUserControl : UserControl, ICloneExercisesInputControl 
    {
        public string FicheText
        {
            get
            {
                return htbFiche.Text ;
            }
        }
		
		public TalnoZa.KurupiText.KurupiTextBox HtbFiche
        {
            get
            {
                return htbFiche;
            }
        }	
        public ExercisesFromDefaultUserControl ( long? pupilId , bool basic = false)
        {
            InitializeComponent();
            // A null pupilId is looked up as pupil 0.
            var pupil = new Pupil(pupilId.GetValueOrDefault()) ;
            var employee = new Employee(pupil.TeacherEmployeeId , null);
            var  employeeName = Person.GetName(employee.PersonId) ; 


            ktbEmployeeOwner.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todos", -1));
            if (employee.Id > 0  && SingletonPattern<AppRegistry>.Instance.LastEmployIdToCloneFiche > 0)
            {
                ktbEmployeeOwner.SetSelectedItem(employeeName,employee.Id);
            }
            else
            {
                ktbEmployeeOwner.SelectItemByText("Todos");
            }
        }

        public long FicheId
        {
            get
            {
                // When nothing is selected, Convert.ToInt64 turns a null value into 0.
                return Convert.ToInt64(htbFiche.SelectedValue);
            }
        }

        private void ktbEmployeeOwner_SelectionChanged(object sender, EventArgs e)
        {
            if (DataConvert.ToInt64(ktbEmployeeOwner.SelectedValue, 0) <= 0)
            {
                htbFiche.QuerySQL = "select id, name from fiche where pupil_id is null";
            }
            else
            {
                htbFiche.QuerySQL = "select id, name from fiche where pupil_id is null and employee_id=" + DataConvert.ToInt64(ktbEmployeeOwner.SelectedValue, 0);
                // Clears the fiche box so a fiche from the previously chosen teacher is not left
                // in it.
                htbFiche.Clear();
            }
            SingletonPattern<AppRegistry>.Instance.LastEmployIdToCloneFiche = DataConvert.ToInt64(ktbEmployeeOwner.SelectedValue, 0);
        }
    }
}
