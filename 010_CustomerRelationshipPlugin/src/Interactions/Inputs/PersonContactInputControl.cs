/*
 * A WinForms input control that shows one person contact as a set of editable items: a main item
 * plus interaction, return and trial items, each paired with an editor in ConfigItems. After a
 * model is loaded through LoadModel, or a selected item is committed, the items are re-sorted by
 * OrderDate. The interaction, return and trial items are then shown only while the main model is
 * in Edit state. HasValidModel separately inspects a PersonContactModel and reports whether any of
 * its parts holds something to save.
 */
using CustomerRelationshipPlugin.Interactions.Editors;
using Caldazo.Academy.Lib.Models.CustomerRelationship;
using Caldazo.Interaction.Lib.Interaction.Items;
using Caldazo.Interaction.Lib.Interaction.Models;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;


namespace CustomerRelationshipPlugin.Interactions.Inputs
{
  public class PersonContactInputControl : CustomerRelationshipPlugin.Interactions.Queues.Controllers.PersonContactPaper
  {
    private System.ComponentModel.IContainer components;

    #region CONSTRUCTORS
    public PersonContactInputControl()
    {
      InitializeComponent();

      // Set after InitializeComponent, so deleted items stay in Items instead of being removed
      // automatically.
      AutoRemoveDeletedItems = false;
    }
    #endregion

    #region CONFIGURATION
    protected override void ConfigItems()
    {
      // Each string names the PersonContactModel member that feeds the editor and item pair:
      // MainModel is a single model, while the other three are collections, as HasValidModel
      // iterates them.
      AddItem<PersonContactMainEditor, CustomerRelationshipPlugin.Interactions.Items.PersonContactMainItem>("MainModel");
      AddItem<PersonContactInteractionMainEditor, CustomerRelationshipPlugin.Interactions.Items.PersonContactInteractionMainItem>("InteractionMainModels");
      AddItem<PersonContactReturnEditor, CustomerRelationshipPlugin.Interactions.Items.PersonContactReturnItem>("ReturnModels");
      AddItem<PersonContactTrialEditor, CustomerRelationshipPlugin.Interactions.Items.PersonContactTrialItem>("TrialModels");
    }
    #endregion
    #region MODEL
    public override void LoadModels(object[] models = null)
    {
      if (models != null)
      {
        base.LoadModels(models);

        return;
      }

      // With no models supplied, an empty PersonContactModel is loaded through LoadModel, so
      // sorting and visibility are applied to it as well.
      LoadModel(new PersonContactModel());
    }

    public override bool CommitSelectedItem()
    {
      var committed = base.CommitSelectedItem();

      if (committed)
      {
        // Runs only after a successful commit, because the commit may have changed an OrderDate or
        // the main model's state.
        UpdateModelItems();


        UpdateVisibleItems();
      }

      return committed;
    }

    public override void LoadModel(object model)
    {
      base.LoadModel(model);


      UpdateModelItems();

      UpdateVisibleItems();
    }

    public bool UpdateModelItems()
    {
      // Every item's model must implement IPersonContact, or the cast throws. OrderBy is stable:
      // dates 3, 1, 2 become 1, 2, 3, and equal dates keep their previous relative order. The list
      // is cleared and refilled in place, so the Items instance itself is kept, and the method
      // always returns true.
      var orderedInteractionItems = Items.OrderBy(item => ((IPersonContact)item.GetModel()).OrderDate).ToList();

      Items.Clear();
      Items.AddRange(orderedInteractionItems);

      return true;
    }

    public bool HasValidModel(PersonContactModel model)
    {
      // A part counts only in Edit state, and then either when it has no id and is not deleted
      // (new), or when it has an id and is deleted or changed. A new part that was deleted again
      // is ignored. The same rule is repeated for each collection, and the first match returns
      // true.
      if (model.MainModel.ModelState == ModelStates.Edit)
      {
        if (model.MainModel.PersonContactId != null || model.MainModel.IsDeleted)
        {
          if (model.MainModel.PersonContactId != null && (model.MainModel.IsDeleted == true || model.MainModel.IsChanged == true))
          {
            return true;
          }
        }
        else
        {
          return true;
        }
      }

      foreach (var itemModel in model.InteractionMainModels)
      {
        if (itemModel.ModelState == ModelStates.Edit)
        {
          if (itemModel.ContactInteractionId != null || itemModel.IsDeleted)
          {
            if (itemModel.ContactInteractionId != null && (itemModel.IsDeleted == true || itemModel.IsChanged == true))
            {
              return true;
            }
          }
          else
          {
            return true;
          }
        }
      }

      foreach (var itemModel in model.TrialModels)
      {
        if (itemModel.ModelState == ModelStates.Edit)
        {
          if (itemModel.ContactTrialId != null || itemModel.IsDeleted)
          {
            if (itemModel.ContactTrialId != null && (itemModel.IsDeleted == true || itemModel.IsChanged == true))
            {
              return true;
            }
          }
          else
          {
            return true;
          }
        }
      }

      foreach (var itemModel in model.ReturnModels)
      {
        if (itemModel.ModelState == ModelStates.Edit)
        {
          if (itemModel.ContactReturnId != null || itemModel.IsDeleted)
          {
            if (itemModel.ContactReturnId != null && (itemModel.IsDeleted == true || itemModel.IsChanged == true))
            {
              return true;
            }
          }
          else
          {
            return true;
          }
        }
      }


      return false;
    }

    #endregion

    #region VISIBLE
    public override void UpdateVisibleItems()
    {
      // Types are compared exactly, so subclasses are not picked up. A main item must be present,
      // since a null mainItem would throw at the state check below.
      var mainItem = Items.FirstOrDefault(item => item.GetType() == typeof(CustomerRelationshipPlugin.Interactions.Items.PersonContactMainItem));

      var interactionItems = Items.Where(item => item.GetType() == typeof(CustomerRelationshipPlugin.Interactions.Items.PersonContactInteractionMainItem)).ToList();

      var returnItems = Items.Where(item => item.GetType() == typeof(CustomerRelationshipPlugin.Interactions.Items.PersonContactReturnItem)).ToList();

      var trialItems = Items.Where(item => item.GetType() == typeof(CustomerRelationshipPlugin.Interactions.Items.PersonContactTrialItem)).ToList();

      if (((ModelBase)mainItem.GetModel()).ModelState == ModelStates.Edit)
      {
        foreach (var item in interactionItems)
          item.Visible = true;

        foreach (var item in returnItems)
          item.Visible = true;

        foreach (var item in trialItems)
          item.Visible = true;
      }
      else
      {
        foreach (var item in interactionItems)
          item.Visible = false;

        foreach (var item in returnItems)
          item.Visible = false;

        foreach (var item in trialItems)
          item.Visible = false;
      }
    }

    #endregion

    /// <summary>
    /// Releases the designer container before the base control is disposed.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    }
  }
}
