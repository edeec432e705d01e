/*
 * Edits a PersonContactTrialModel with four bound controls: trial date, activity, responsible
 * employee and status. The constructor creates the controls, sets the date to now and fills the
 * status list from EnumContactTrialStatus. It then registers one binder entry per control. Each
 * load step turns a model value into a selection or text, and each save step reads it back; only
 * the date entry has a validation rule and sets ModelState to Modified.
 */
using System;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.Models.CustomerRelationship;
using Caldazo.Academy.Lib.Interactions.Shared;
using Caldazo.Interaction.Lib.Interaction.Models;
using TalnoZa.KurupiText;
using Caldazo.Academy.Lib.Models;

namespace CustomerRelationshipPlugin.Interactions.Editors
{
    public partial class PersonContactTrialEditor :
        Caldazo.Academy.Lib.Interactions.Shared.GeneralEditor
    {
        public PersonContactTrialEditor()
        {
            InitializeComponent();
            // InitialLoad has to come before any binder load, because the status OnLoad can only
            // select an item that the enum fill has already added.
            InitialLoad();
            this.InitializeBinder();
        }

        private void InitializeBinder()
        {

            this.CreateBinder<PersonContactTrialModel>()
            .Bind(ktbActivity)
                .OnLoad((box, model) =>
                {
                    // The context comes from the AllThingsManager singleton and is released with
                    // Free right after the lookup. When no activity matches the id (0 when
                    // ActivityId does not convert), the box keeps its current selection.
                    var intelliContext = AllThingsManager.Instance.GetIntelliContext();
                    var context = intelliContext.Context;
                    var activityId = DataConvert.ToInt64(model.ActivityId,0);
                    var activity = context.Activities.FirstOrDefault(ac => ac.Id == activityId);
                    intelliContext.Free();
                    if (activity != null)
                        box.SetSelectedItem(DataConvert.ToString(activity.Name), DataConvert.ToInt64(activityId, 0));
                })
                .OnSave((box, model) =>
                {
                    model.ActivityId = DataConvert.ToInt64(ktbActivity.SelectedValue, 0);
                })
            .Bind(ktbStatus)
                .OnLoad((box, model) =>
                {
                    // Selection goes by the enum's description text, which has to match the item
                    // text that FillWithEnum produced.
                    box.SelectItemByText(model.Status.GetDescription());
                })
                .OnSave((box, model) =>
                {
                    // A missing selection converts to 0 and is cast to EnumContactTrialStatus as
                    // that numeric value.
                    model.Status = (EnumContactTrialStatus)DataConvert.ToInt16(ktbStatus.SelectedValue, 0);
                })
            .Bind(htbTrialDate)
                .OnLoad((box, model) =>
                {
                    box.Text = DataConvert.ToDateTime(model.TrialDate).ToString("dd'/'MM'/'yyyy HH:mm");
                })
                .OnSave((box, model) =>
                {
                    model.TrialDate = DataConvert.ToDateTime(htbTrialDate.Text);
                    model.ModelState = Caldazo.Interaction.Lib.Interaction.Models.ModelStates.Modified;
                })
                .Validate(box => DataConvert.ToDateTime(box.Text) != DateTime.MinValue, "Preencha uma data.")
            .Bind(ktbEmployee)
                .OnLoad((box, model) =>
                {
                    var employeeId = DataConvert.ToInt64(model.EmployeeId, 0);
                    // The box value is the employee id, not the person id, matching the e.ID value
                    // field of the control's query.
                    var employee = Caldazo.Academy.Lib.DataObjects.Person.GetFromEmployeeId(employeeId);
                    if (employee != null)
                        box.SetSelectedItem(DataConvert.ToString(employee.Name), DataConvert.ToInt64(employeeId, 0));
                })
                .OnSave((box, model) =>
                {
                    var employeeId = DataConvert.ToInt64(ktbEmployee.SelectedValue, 0);
                    // No selection or an unconvertible value yields 0, which is stored as a null
                    // EmployeeId so the trial has no responsible employee.
                    if (employeeId == 0)
                    {
                        model.EmployeeId = null;
                        return;
                    }
                    model.EmployeeId = employeeId;
                });
        }

        protected override void OnCleanup()
        {
            // Only the activity box is cleared here; date, status and employee keep their values.
            ktbActivity.Clear();
        }

        protected void InitialLoad()
        {
            htbTrialDate.Text = DateTime.Now.ToString("dd'/'MM'/'yyyy HH:mm");
            ktbStatus.FillWithEnum<EnumContactTrialStatus>();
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
