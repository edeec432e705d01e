/*
 * Edits the return date of a PersonContactReturnModel through one masked text box. The constructor
 * builds the controls and fills the box with the current time. It then registers a binder: the
 * load step writes the model date into the box, the save step parses the text back and marks the
 * model modified, and the validation rejects text that DataConvert turns into DateTime.MinValue.
 */
using System;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Models.CustomerRelationship;
using Caldazo.Academy.Lib.Interactions.Shared;
using Caldazo.Interaction.Lib.Interaction.Models;
using TalnoZa.KurupiText;
using Caldazo.Academy.Lib.Models;

namespace CustomerRelationshipPlugin.Interactions.Editors
{
    public partial class PersonContactReturnEditor :
        Caldazo.Academy.Lib.Interactions.Shared.GeneralEditor
    {
        public PersonContactReturnEditor()
        {
            // InitializeComponent must run first because InitialLoad and the binder both use
            // htbReturnDate, which it creates.
            InitializeComponent();
            InitialLoad();
            this.InitializeBinder();
        }

        private void InitializeBinder()
        {

            this.CreateBinder<PersonContactReturnModel>()
            .Bind(htbReturnDate)
                .OnLoad((box, model) =>
                {
                    // The quoted slashes are literal, so the text keeps the 00/00/0000 00:00
                    // layout of the box's mask whatever the culture's date separator is.
                    box.Text = DataConvert.ToDateTime(model.ReturnDate).ToString("dd'/'MM'/'yyyy HH:mm");
                })
                .OnSave((box, model) =>
                {
                    model.ReturnDate = DataConvert.ToDateTime(htbReturnDate.Text);
                    model.ModelState = Caldazo.Interaction.Lib.Interaction.Models.ModelStates.Modified;
                })
                .Validate(box => DataConvert.ToDateTime(box.Text) != DateTime.MinValue, "Preencha uma data.");


        }

        protected override void OnCleanup()
        {
        }

        protected void InitialLoad()
        {
            htbReturnDate.Text = DateTime.Now.ToString("dd'/'MM'/'yyyy HH:mm");
        }


        private void ktbLoyaltyAward_SelectionChanged(object sender, EventArgs e)
        {
            UpdateCredits();
        }



        private void UpdateCredits()
        {
        }


        private void ktbQuantity_TextChanged(object sender, EventArgs e)
        {
            UpdateCredits();
        }

    }
}
