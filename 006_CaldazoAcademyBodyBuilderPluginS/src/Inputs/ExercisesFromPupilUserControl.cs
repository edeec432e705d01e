/*
 * Lets the user pick a pupil and then one of that pupil's fiches as the source for cloning
 * exercises. Choosing a pupil clears the fiche box and refills it from Fiche.SelectByPupil. Each
 * item shows the creation date and name and holds a FicheItem with the fiche's name and id.
 * FicheId and NewFicheName read that selection back, and FicheId is 0 when no fiche is chosen.
 */
using TalnoZa.KurupiText;
using System;
using System.Windows.Forms;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    using Caldazo.Academy.Lib.DataObjects;
    using Bridevan.Biblioteca.DatabaseLib.Util;
    public partial class ExercisesFromPupilUserControl : UserControl, ICloneExercisesInputControl
    {
        public long PupilId
        {
            get
            {
                return Convert.ToInt64(htbPupil.SelectedValue);
            }
        }

        public TalnoZa.KurupiText.KurupiTextBox HtbPupil
        {
            get
            {
                return htbPupil;
            }
        }

        public TalnoZa.KurupiText.KurupiTextBox HtbFiche
        {
            get
            {
                return htbFiche;
            }
        }

        public virtual string NewFicheName
        {
            get
            {
                // Builds a Fiche from FicheId and returns its Name, so with no fiche selected the
                // lookup uses id 0.
                return (new Fiche(FicheId)).Name ; 
            }
        }
        public ExercisesFromPupilUserControl()
        {
            InitializeComponent();
            
        }

        private void htbPupil_SelectionChanged(object sender, EventArgs e)
        {
            // Drops the previous pupil's fiche before the list is rebuilt.
            htbFiche.Clear();
            LoadFiche();
        }

        private void LoadFiche()
        {
            htbFiche.Items.Clear();
            long pupilId = DataConvert.ToInt64( htbPupil.SelectedValue,0);
            // With no pupil, or an id of 0 or less, the fiche list stays empty.
            if (pupilId > 0)
            {
                var ficheList = Fiche.SelectByPupil(pupilId);
                ficheList.ForEach(item =>
                {
                    // The text is the date as day/month/year, two spaces, then the fiche name.
                    string text = item.CreateDate.ToString("dd/MM/yyyy") + "  " + item.Name;
                    htbFiche.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(text, 
                        new FicheItem{ Name = item.Name , Id = item.Id}));
                });
            }
        }

        public long FicheId
        {
            get
            {
                if (htbFiche.SelectedValue == null)
                {
                    return 0;
                }
                else
                {
                    // LoadFiche stores a FicheItem as each item's value, and this cast relies on
                    // that.
                    return ((FicheItem)htbFiche.SelectedValue).Id;
                }
            }
        }

        public string FicheText
        {
            get { return htbFiche.Text; }
        }
    }
}
