/*
 * Lets a user add exercises to the named trainings of one fiche, edit a single exercise entry, or
 * bulk-edit several entries. LoadRequiredData builds a KurupiItemsCache from the database and
 * fills the suggestion boxes. Choosing an exercise then narrows the equipment list using that
 * cache. OnConfirmClicked validates the form and gets a training id from InsertTraining, which
 * reuses a training of the same name or creates one. It then inserts a new RelExerciseTraining or
 * updates the one LoadFields copied from the selected grid row. Two registry flags decide whether
 * the load-perception and rest-interval inputs appear and whether load history is written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Entities.EntityQueries;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.BodyBuilderPlugin.Sections.SubSections;
using TalnoZa.KurupiText;
using TalnoZa.KurupiText.Data.TextBox;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using TalnoZa.Patterns;
using System.Globalization;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    public class TrainingInputControl : InputControl
    {
        /// <summary>
        /// These two training names are left out of the cached training suggestions. The match is
        /// exact, so a name must equal one of them character for character.
        /// </summary>
        public const string PreTrainText = "PRÉ-TREINO";
        public const string PostTrainText = "PÓS-TREINO";

        /// <summary>
        /// Raised by InsertTraining only after a new training row was inserted. It is not raised
        /// when an existing training of the same name is reused.
        /// </summary>
        public delegate void DelegateTrainingInserted(string name, long id);

        public event DelegateTrainingInserted OnTrainingInserted;

        /// <summary>
        /// Set only through FicheId. It drives validation (a value of 0 or less blocks saving), the
        /// training lookup, the training query and the cache key.
        /// </summary>
        private long _lngFicheId;
        /// <summary>
        /// Filled by LoadFields when a single row is opened for editing, then read and changed by
        /// EditTraining. It stays null until such a row is loaded.
        /// </summary>
        private RelExerciseTraining _relExerciseTraining;
        /// <summary>
        /// Null until LoadRequiredData runs, and again after ClearRequiredData. While it is null,
        /// UpdateEquipment does nothing.
        /// </summary>
        private KurupiItemsCache _kurupiItemsCache;

        private IContainer components;
        protected Label label1;
        protected Label label2;
        protected Label label4;
        protected Label label3;
        protected Label label7;
        protected KurupiTextBox htbLoad;
        protected QueryKurupiTextBox htbTraining;
        protected QueryKurupiTextBox htbExercise;
        protected Label label5;
        protected QueryKurupiTextBox htbEquipment;
        private LinkLabel lnkExerciseObs;
        protected Label label6;
        private DataKurupiTextBox htbObservations;
        private DataKurupiTextBox htbRepeat;
        protected Label lblRestInterval;
        protected Label lblLoadPerception;
        private KurupiTextBox htbRestInterval;
        private KurupiTextBox htbLoadPerception;
        private CheckBox chkMeasurementCorrected;

        /// <summary>
        /// InitializeComponent must run first because the later calls touch its controls. The
        /// registry options are read once here to fix the height.
        /// </summary>
        public TrainingInputControl()
        {
            InitializeComponent();
            AdjustHeightBySystemOptions();
            this.InitializeEvents();
            this.LoadHyperTextControls();
        }

        /// <summary>
        /// Write-only. Changing the fiche empties the form but keeps the current cache.
        /// LoadRequiredData(false) will not rebuild a cache that already exists, so the caller must
        /// force a reload or clear the cache to get the new fiche's lists.
        /// </summary>
        public long FicheId
        {
            set
            {
                _lngFicheId = value;
                htbTraining.Clear();
                ClearFields();
            }
        }

        /// <summary>
        /// Virtual so a subclass can store a different type on trainings created by InsertTraining.
        /// </summary>
        protected virtual short TraningType
        {
            get { return Constants.TraningType.Training; }
        }

        private void InitializeEvents()
        {
            this.htbLoadPerception.SelectionChanged += (sender, args) => this.UpdateUiForMeasurementBehavior();
        }

        /// <summary>
        /// Changes visibility only in the Edit role with measurement behaviour on. In that case the
        /// checkbox shows only while a perception value is selected. In every other case it keeps
        /// the visibility OnLoad gave it.
        /// </summary>
        private void UpdateUiForMeasurementBehavior()
        {
            if (AppRegistry.Instance.UseMeasurementBehavior && InputRole == InputRoles.Edit)
            {
                this.chkMeasurementCorrected.Visible = this.htbLoadPerception.SelectedValue != null;
            }
        }

        /// <summary>
        /// Text that does not parse as two-part minutes:seconds is wiped, for example the blank
        /// mask "  :  ". The event is never cancelled, so focus can always leave the box. "01:30"
        /// passes and is read later by GetRestInterval.
        /// </summary>
        private void htbRestInterval_Validating(object sender, CancelEventArgs e)
        {
           
            TimeSpan t;
            var ret = TimeSpan.TryParseExact(htbRestInterval.Text, "mm\\:ss", CultureInfo.CurrentCulture, out t);
            if (!ret)
            {
                htbRestInterval.Clear();
            }

        }

        /// <summary>
        /// In multiple edit every check is skipped, because the training and exercise boxes are
        /// disabled there. Otherwise the first failing check shows its message and returns false.
        /// </summary>
        private bool ValidateFields()
        {
            HideMessage();
            if (!IsMultipleEdit)
            {
                if (_lngFicheId <= 0)
                {
                    ShowMessage(MessageTypes.Warning, "Para inserir itens no Treino é necessário selecionar o aluno");
                    return false;
                }
                if (ErrorOnTextEmpty(htbTraining, true, true, "É necessário preencher o campo Treino."))
                    return false;

                if (ErrorOnTextEmpty(htbExercise, true, true, "É necessário preencher o campo Exercício."))
                    return false;
            }
            return true;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The load-perception label, box and checkbox appear only while editing, never when
            // inserting. The rest-interval inputs depend on their own flag alone.
            var measurementBehavior = AppRegistry.Instance.UseMeasurementBehavior && this.InputRole == InputRoles.Edit;
            this.chkMeasurementCorrected.Visible = this.lblLoadPerception.Visible = this.htbLoadPerception.Visible = measurementBehavior;

            var enableRestIntervalStorage = AppRegistry.Instance.UseRestIntervalPerExercise;

            lblRestInterval.Visible = htbRestInterval.Visible = enableRestIntervalStorage;
            this.UpdateUiForMeasurementBehavior();
        }

        /// <summary>
        /// Takes 20 px from the height for each disabled option, so with both off the designer's
        /// 210 becomes 170. Each call subtracts again, so it is meant to run once.
        /// </summary>
        public void AdjustHeightBySystemOptions()
        {
            var enableMeasurementBehavior = AppRegistry.Instance.UseMeasurementBehavior;
            if (!enableMeasurementBehavior)
            {
                Height -= 20;
            }
            var enableRestIntervalStorage = AppRegistry.Instance.UseRestIntervalPerExercise;
            if (!enableRestIntervalStorage)
            {
                Height -= 20;
            }
        }

        private void htbExercise_SelectionChanged(object sender, EventArgs e)
        {
            UpdateEquipment();
        }

        /// <summary>
        /// Returns null for empty or unparsable text, so no rest interval is stored. For example,
        /// "02:15" gives 2 minutes 15 seconds.
        /// </summary>
        private TimeSpan? GetRestInterval()
        {
            TimeSpan t;
            var ret = TimeSpan.TryParseExact(htbRestInterval.Text, "mm\\:ss", CultureInfo.InvariantCulture, out t);
            return ret ? t : (TimeSpan?)null;
        }

        /// <summary>
        /// InsertTraining runs before the role check, so a training name typed during an edit is
        /// also resolved or created. Its result of -1 means creation failed.
        /// </summary>
        protected override void OnConfirmClicked()
        {
            if (ValidateFields())
            {
                var trainingId = InsertTraining();

                switch (InputRole)
                {
                    case InputRoles.Insert:
                        if (trainingId != -1)
                        {
                            var rel = new RelExerciseTraining();
                            rel.TrainingId = trainingId;
                            rel.ExerciseId = DataConvert.ToInt64(htbExercise.SelectedValue, 0);
                            rel.EquipmentId = DataConvert.ToInt64(htbEquipment.SelectedValue, 0);
                            rel.ExerciseRepeat = htbRepeat.Text;
                            rel.ExerciseLoad = htbLoad.Text;
                            rel.Observations = htbObservations.Text;
                            rel.ExerciseLoadPerception = htbLoadPerception.SelectedValue.To<int?>();
                            // Places the new exercise after the last one in its training. For
                            // example, if the highest existing order is 4, the new entry gets 5.
                            rel.ExerciseOrder = RelExerciseTraining.GetMaxOrder(trainingId) + 1;
                            rel.State = 0;
                            rel.RestInterval = GetRestInterval();
                            // The measurement date is set before Insert so it is part of the
                            // inserted row. SaveLoadHistory runs after Insert because it needs the
                            // new rel.ID.
                            RelExerciseTrainingUtil.ScheduleMeasurementDate(rel);
                            rel.Insert();
                            this.SaveLoadHistory(rel);
                            AddNewRow(rel.ID);
                        }

                        ClearFields();
                        HideMessage();
                        Enabled = true;
                        htbTraining.Focus();
                        ShowRegisterSuccessfulMessage(htbTraining);
                        RelExerciseTraining.ReloadExerciseOrderCache(trainingId);
                        CallOnSuccessConfirmed(EventArgs.Empty);
                        break;
                    case InputRoles.Edit:
                        // Multiple edit goes ahead whatever id InsertTraining returned.
                        if (trainingId != -1 || IsMultipleEdit)
                            EditTraining(trainingId);
                        break;
                }

            }

        }
        /// <summary>
        /// The single-row path saves the old training, perception and load before overwriting them.
        /// These old values let it detect a move to another training and write history against what
        /// was stored before.
        /// </summary>
        private void EditTraining(long trainingId)
        {
            if (!IsMultipleEdit)
            {
                var oldTrainingId = _relExerciseTraining.TrainingId;
                var oldLoadPerception = _relExerciseTraining.ExerciseLoadPerception;
                var oldLoad = _relExerciseTraining.ExerciseLoad;
                // Computed from the target training before TrainingId changes. It is used only
                // when the entry moves, which puts it at the end of the new training.
                var order = RelExerciseTraining.GetMaxOrder(trainingId) + 1; 
                _relExerciseTraining.TrainingId = trainingId;
                _relExerciseTraining.ExerciseId = Convert.ToInt64(htbExercise.SelectedValue);
                _relExerciseTraining.EquipmentId = Convert.ToInt64(htbEquipment.SelectedValue);
                _relExerciseTraining.ExerciseRepeat = htbRepeat.Text;
                _relExerciseTraining.ExerciseLoad = htbLoad.Text;
                _relExerciseTraining.Observations = htbObservations.Text;
                _relExerciseTraining.State = RelExerciseTraining.States.CHANGED;

                // A perception changed to a non-null value marks the entry with FixRequest. A
                // ticked checkbox overrides this: the stored perception becomes null and
                // FixRequest is cleared. For example, old 5 and new 7 unticked stores 7 with
                // FixRequest set, while ticked stores null.
                var newLoadPerception = htbLoadPerception.SelectedValue.To<int?>();
                if (oldLoadPerception != newLoadPerception && newLoadPerception != null)
                    _relExerciseTraining.FixRequest = true;
                if (chkMeasurementCorrected.Checked)
                {
                    newLoadPerception = null;
                    _relExerciseTraining.FixRequest = false;
                }
                _relExerciseTraining.ExerciseLoadPerception = newLoadPerception;
                _relExerciseTraining.RestInterval = GetRestInterval();

                if (oldTrainingId != trainingId) _relExerciseTraining.ExerciseOrder = order;
                _relExerciseTraining.Update();
                // When the checkbox is ticked, the measurement date is rescheduled after Update.
                // The load history then gets a forced entry even if the load text did not change.
                if (chkMeasurementCorrected.Checked)
                {
                    RelExerciseTrainingUtil.ScheduleMeasurementDate(_relExerciseTraining);
                }
                SaveLoadPerceptionHistory(oldLoadPerception, _relExerciseTraining);
                SaveLoadHistory(_relExerciseTraining, oldLoad, chkMeasurementCorrected.Checked);
                // A move to another training changes the order of both trainings. So the whole
                // fiche is renumbered and the table reloaded; otherwise only the edited row is
                // refreshed.
                if (oldTrainingId != trainingId)
                {
                    Training.UpdateAllFicheExerciseOrder(_lngFicheId);
                    RefreshTable();
                }
                else
                    RefreshRow(InputDataRow);
                // If the previous training has no exercises left, it is deleted. The order caches
                // of both trainings are then reloaded.
                var rels = Exercise.GetFromTraining(oldTrainingId);
                if (rels.Count == 0)
                {
                    new Training(oldTrainingId).Delete();
                }
                HideMessage();
                htbTraining.Focus();
                RelExerciseTraining.ReloadExerciseOrderCache(trainingId);
                RelExerciseTraining.ReloadExerciseOrderCache(oldTrainingId);
                ShowEditionSuccessfulMessage(htbTraining);
                CallOnSuccessConfirmed(EventArgs.Empty);
            }
            else
            {
                // Bulk edit writes only repeat, load and rest interval to every selected id.
                // Cast<long> needs each ID value boxed as long; a boxed int or decimal throws
                // InvalidCastException.
                RelExerciseTrainingQueries.Update(InputDataRows.Select(row => row["ID"]).Cast<long>().ToArray(),
                                                  htbRepeat.Text, htbLoad.Text, GetRestInterval());
                InputDataRows.ToList().ForEach(RefreshRow);
            }
        }

        /// <summary>
        /// Does nothing unless measurement behaviour is on. On insert, oldLoad defaults to null, so
        /// any non-null load counts as a change and an entry is written. Each entry holds the
        /// measurement date, today's date, the load and the repeat.
        /// </summary>
        private void SaveLoadHistory(RelExerciseTraining rel, string oldLoad = null, bool force = false)
        {
            if (!AppRegistry.Instance.UseMeasurementBehavior) return;
            if (force || oldLoad != rel.ExerciseLoad)
            {
                ExerciseLoadHistory.SaveExerciseLoadChangeHistory(rel.ID, rel.MeasurementDate, DateTime.Now.Date, rel.ExerciseLoad, rel.ExerciseRepeat);
            }
        }

        /// <summary>
        /// Records only a change to a non-null perception, so clearing a value leaves no history.
        /// The only caller passes _relExerciseTraining, so the MeasurementDate used is that of the
        /// same entry.
        /// </summary>
        private void SaveLoadPerceptionHistory(int? oldLoadPerception, RelExerciseTraining rel)
        {
            if (!AppRegistry.Instance.UseMeasurementBehavior) return;
            if (oldLoadPerception != rel.ExerciseLoadPerception)
            {
                if (rel.ExerciseLoadPerception != null)
                    ExerciseLoadPercHistory.SaveExerciseLoadPerceptionHistory(rel.ID, _relExerciseTraining.MeasurementDate, DateTime.Now.Date, (short)rel.ExerciseLoadPerception);
            }
        }

        private DateTime? ExtractMeasurementDate()
        {
            DateTime dt;
            return DateTime.TryParse(htbRestInterval.Text, out dt) ? dt : (DateTime?)null;
        }

        /// <summary>
        /// Looks for a training of this fiche whose name equals the typed text exactly and returns
        /// the first match. Only when none exists does it insert a new one. The new training is
        /// added to the suggestions and announced through OnTrainingInserted. If Insert throws
        /// DataObjectException, a warning is shown and -1 is returned.
        /// </summary>
        private long InsertTraining()
        {
            var trainingId = Training.GetFromFiche(_lngFicheId)
                                     .Where(training => training.Name == this.htbTraining.Text)
                                     .Select(training => (long?) training.Id)
                                     .FirstOrDefault();
            if (trainingId.HasValue) return trainingId.Value;
            

            var training = new Training
                               {
                                   FicheId = _lngFicheId,
                                   Name = htbTraining.Text,
                                   TrainingType = TraningType
                               };
            try
            {
                training.Insert();
                htbTraining.Items.Add(new KurupiTextItem(training.Name, training.Id));
                if (OnTrainingInserted != null)
                    OnTrainingInserted(training.Name, training.Id);
            }
            catch (DataObjectException)
            {
                MessageBox.Show("o Treino que você está tentando montar não existe, favor atualizar.", "Atenção",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return -1;
            }
            return training.Id;
        }

        /// <summary>
        /// Rebuilt on every focus so the list follows the current FicheId. The designer query
        /// matches id -1 and so lists nothing until then.
        /// </summary>
        private void OnTrainingEnter(object sender, EventArgs e)
        {
            htbTraining.QuerySQL = "select id,name from TRAINING t where fiche_id = " + _lngFicheId;
        }

        private void OnExerciseEnter(object sender, EventArgs e)
        {
            htbExercise.QuerySQL =
                string.Format("select v.* from VW_EXERCISE v where v.exercise_status=1 order by v.FULL_NAME");
        }

        private void OnExerciseItemNotInCollection(object sender, EventArgs e)
        {
            ShowMessage(MessageTypes.Warning, "O Exercício selecionado é inválido.");
            htbExercise.Focus();
        }

        /// <summary>
        /// Leaving the box refreshes the equipment list as well. This covers exits where no
        /// selection change was raised.
        /// </summary>
        private void OnExerciseLeave(object sender, EventArgs e)
        {
            UpdateEquipment();
        }

        /// <summary>
        /// Clears only the six text inputs. Unlike ClearFields, it leaves the perception, the rest
        /// interval and the selected items alone.
        /// </summary>
        private void OnCancelClick(object sender, EventArgs e)
        {
            HideMessage();
            htbTraining.Clear();
            htbExercise.Clear();
            htbRepeat.Clear();
            htbLoad.Clear();
            htbEquipment.Clear();
            htbObservations.Clear();
        }

        /// <summary>
        /// Upper-cases the name before InsertTraining compares it. This makes a typed "treino a"
        /// match a stored "TREINO A".
        /// </summary>
        private void OnTrainingValidating(object sender, CancelEventArgs e)
        {
            htbTraining.Text = htbTraining.Text.ToUpper();
        }

        private void OnEquipmentItemNotInCollection(object sender, EventArgs e)
        {
            ShowMessage(MessageTypes.Warning, "O equipamento selecionado é inválido.");
            htbEquipment.Focus();
        }

        private void lnkExerciseObs_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (var dlg = new DlgSubTableContainer())
            {
                var innerCrtl = new ExerciseObsSubTableControl();
                dlg.InnerControl = innerCrtl;
                dlg.Text = string.Format("Observações...");
                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// Resets every input except the measurement checkbox, which LoadFields resets on its own.
        /// </summary>
        public void ClearFields()
        {
            htbTraining.Clear();
            htbExercise.Clear();
            htbEquipment.Clear();
            htbRepeat.Clear();
            htbLoad.Clear();
            htbObservations.Clear();
            htbEquipment.SelectedItem = null;
            htbRepeat.SelectedItem = null;
            htbLoadPerception.Clear();
            htbLoadPerception.SelectedItem = null;
            htbRestInterval.Clear();
            
        }

        /// <summary>
        /// Fixed 0–10 perception scale. Each item's Tag holds the int value, which LoadFields
        /// matches against the stored perception. It is filled once from the constructor; a second
        /// call would duplicate the items.
        /// </summary>
        private void LoadHyperTextControls()
        {
            var loadOptions = new[]
                                  {
                                      new KurupiTextItem {Tag = 0, Text = "0  Repouso"},
                                      new KurupiTextItem {Tag = 1, Text = "1  Muito, Muito Fácil"},
                                      new KurupiTextItem {Tag = 2, Text = "2  Fácil"},
                                      new KurupiTextItem {Tag = 3, Text = "3  Moderado"},
                                      new KurupiTextItem {Tag = 4, Text = "4  Um Pouco Difícil"},
                                      new KurupiTextItem {Tag = 5, Text = "5  Difícil"},
                                      new KurupiTextItem {Tag = 6, Text = "6  -"},
                                      new KurupiTextItem {Tag = 7, Text = "7  Muito Difícil"},
                                      new KurupiTextItem {Tag = 8, Text = "8  -"},
                                      new KurupiTextItem {Tag = 9, Text = "9  -"},
                                      new KurupiTextItem {Tag = 10, Text = "10 Máximo"}
                                  };
            
            foreach (var item in loadOptions)
            {
                this.htbLoadPerception.Items.Add(item);
            }
             
        }

        protected override void LoadFields()
        {
            base.LoadFields();
            HideMessage();
            
            if (InputDataRow != null)
            {
                this.SetMultipleEdit(false);
                // Re-reads the full record by id rather than trusting the grid row, then copies
                // each column into a fresh RelExerciseTraining. Null columns fall back to 0 or an
                // empty string.
                var row = RelExerciseTraining.Select(Convert.ToInt64(InputDataRow["id"]));
                _relExerciseTraining = new RelExerciseTraining();
                _relExerciseTraining.EquipmentId = DataConvert.ToInt64(row["equipment_id"], 0);
                _relExerciseTraining.ExerciseId = DataConvert.ToInt64(row["exercise_id"], 0);
                _relExerciseTraining.ExerciseLoad = DataConvert.ToString(row["exercise_load"], "");
                _relExerciseTraining.ExerciseOrder = DataConvert.ToInt32(row["exercise_order"], 0);
                _relExerciseTraining.ExerciseRepeat = DataConvert.ToString(row["exercise_repeat"], "");
                _relExerciseTraining.ID = DataConvert.ToInt64(row["id"], 0);
                _relExerciseTraining.Observations = DataConvert.ToString(row["observations"], "");
                _relExerciseTraining.TrainingId = DataConvert.ToInt64(row["training_id"], 0);
                _relExerciseTraining.ExerciseLoadPerception = DataConvert.ToInt32(row["EXERCISE_LOAD_PERCEPTION"], 0);
                _relExerciseTraining.RestInterval = DataConvert.ToDateTime(row["REST_INTERVAL"]).TimeOfDay;

                // The training query is bound to the fiche before SetSelectedItem, so the box
                // shows this fiche's trainings.
                htbTraining.QuerySQL = "select id,name from TRAINING t where fiche_id = " + _lngFicheId;
                htbTraining.SetSelectedItem(row["training_name"].ToString(), _relExerciseTraining.TrainingId);
                htbExercise.SetSelectedItem(row["exercise_name"].ToString(), _relExerciseTraining.ExerciseId);
                htbRepeat.Text = row["exercise_repeat"] != DBNull.Value ? Convert.ToString(row["exercise_repeat"]) : String.Empty;
                htbLoad.Text = row["exercise_load"] != DBNull.Value ? Convert.ToString(row["exercise_load"]) : String.Empty;
                htbObservations.Text = row["observations"] != DBNull.Value ? Convert.ToString(row["observations"]) : String.Empty;
                // Loads the equipment offered for this exercise, then empties the box. The saved
                // equipment is reselected only when the row has an equipment name, so an entry
                // without one shows an empty box.
                UpdateEquipment();
                htbEquipment.Clear();

                var equipName = row["EQUIPMENT_NAME"].ToString();
                if (equipName != string.Empty)
                {
                    htbEquipment.SetSelectedItem(equipName, _relExerciseTraining.EquipmentId);
                }

                // The perception item is chosen by comparing Tags. A null or out-of-scale value
                // finds no item and leaves the box empty.
                var loadPerception = row["EXERCISE_LOAD_PERCEPTION"].To<int?>();
                var kurupiItem = htbLoadPerception.Items.Cast<KurupiTextItem>()
                    .FirstOrDefault(item => item.Tag.To<int?>() == loadPerception);

                if (kurupiItem != null)
                {                    
                    htbLoadPerception.SelectedItem = kurupiItem;
                }
                else
                {
                    htbLoadPerception.Clear();
                    htbLoadPerception.SelectedItem = null;
                }

                var restTime = row["REST_INTERVAL"].To<DateTime?>();
                // Only minutes and seconds of the stored time are shown. For example, a time of
                // 00:01:30 becomes "01:30" and any hours are dropped.
                htbRestInterval.Text = !restTime.HasValue ? "" : restTime.Value.ToString("mm:ss");
                
                this.UpdateUiForMeasurementBehavior();
                // Reset so a tick from the previously opened row does not carry over.
                chkMeasurementCorrected.Checked = false;
            }
            else
            {
                // With no single row and multiple edit on, the per-row inputs are emptied and
                // disabled. Repeat, load and rest interval stay editable because they are the only
                // columns the bulk update writes.
                if (IsMultipleEdit)
                {
                    ClearFields();
                    SetMultipleEdit(true);
                }
            }
        }

        private void SetMultipleEdit(bool state)
        {
            htbTraining.Enabled = !state;
            htbExercise.Enabled = !state;
            htbEquipment.Enabled = !state;
            htbLoadPerception.Enabled = !state;
            htbObservations.Enabled = !state;
        }

        /// <summary>
        /// Needs both a cache and a selected exercise. The equipment list is then replaced with the
        /// equipment linked to that exercise id, taken from memory without a query.
        /// </summary>
        private void UpdateEquipment()
        {
            if (_kurupiItemsCache != null && htbExercise.SelectedValue != null)
            {
                var exerciseId = Convert.ToInt64(htbExercise.SelectedValue);
                SetKurupiItems(htbEquipment, _kurupiItemsCache.GetEquipments(exerciseId));
            }
        }

        public void ClearRequiredData()
        {
            _kurupiItemsCache = null;
        }

        public void LoadRequiredData()
        {
            LoadRequiredData(false);
        }

        /// <summary>
        /// The database queries run on the calling thread. The control updates are marshalled to
        /// the UI thread through Invoke, which needs the control's handle to exist. The initial
        /// equipment list holds only rows linked to exercise id 0.
        /// </summary>
        public void LoadRequiredData(bool forceLoad)
        {
            if (_kurupiItemsCache == null || forceLoad)
            {
                _kurupiItemsCache = new KurupiItemsCache(_lngFicheId);
                Invoke(new Action(() =>
                    {
                        SetKurupiItems(htbExercise, _kurupiItemsCache.Exercises);
                        SetKurupiItems(htbRepeat, _kurupiItemsCache.Repeats);
                        SetKurupiItems(htbObservations, _kurupiItemsCache.Observations);
                        SetKurupiItems(htbTraining, _kurupiItemsCache.Trainings);
                        SetKurupiItems(htbEquipment, _kurupiItemsCache.GetEquipments(0));
                    }));
            }
        }

        private void SetKurupiItems(KurupiTextBox textBox, IEnumerable<KurupiTextItem> items)
        {
            htbExercise.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Complex;
            textBox.Items.Clear();
            // Enumerates items only once, so a lazy sequence is not run again by the check and the
            // loop below.
            var itemsArray = items as KurupiTextItem[] ?? items.ToArray();

            // For drop-down boxes a selection whose tag is missing from the new list is cleared,
            // so a stale equipment pick cannot survive a change of exercise. The check runs after
            // Items.Clear and keeps the old SelectedItem only if its tag is still offered. Tags
            // are compared by value.
            if (textBox.IsDropDown)
            {
                var selectedItem = textBox.SelectedItem;
                if (selectedItem != null && itemsArray.All(item => !Equals(item.Tag, selectedItem.Tag)))
                {
                    textBox.Clear();
                    textBox.SelectedItem = null;
                }
            }

            foreach (var i in itemsArray)
            {
                textBox.Items.Add(i);
            }
        }



        /// <summary>
        /// Has the DelegateTrainingInserted signature, so another control's OnTrainingInserted can
        /// be wired here to add a training created elsewhere.
        /// </summary>
        public void TrainingInserted(string name, long id)
        {
            htbTraining.Items.Add(new KurupiTextItem(name, id));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the form at 629x210, the size AdjustHeightBySystemOptions shrinks from. The
        /// placeholder queries set here for the training and exercise boxes are replaced by their
        /// Enter handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.htbLoad = new TalnoZa.KurupiText.KurupiTextBox();
            this.htbTraining = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.htbExercise = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.htbEquipment = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.lnkExerciseObs = new System.Windows.Forms.LinkLabel();
            this.label6 = new System.Windows.Forms.Label();
            this.htbObservations = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
            this.htbRepeat = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
            this.lblLoadPerception = new System.Windows.Forms.Label();
            this.lblRestInterval = new System.Windows.Forms.Label();
            this.htbLoadPerception = new TalnoZa.KurupiText.KurupiTextBox();
            this.htbRestInterval = new TalnoZa.KurupiText.KurupiTextBox();
            this.chkMeasurementCorrected = new System.Windows.Forms.CheckBox();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.plnMain.SuspendLayout();
            this.SuspendLayout();
            this.pnlUserArea.Controls.Add(this.chkMeasurementCorrected);
            this.pnlUserArea.Controls.Add(this.htbRestInterval);
            this.pnlUserArea.Controls.Add(this.htbLoadPerception);
            this.pnlUserArea.Controls.Add(this.htbRepeat);
            this.pnlUserArea.Controls.Add(this.htbObservations);
            this.pnlUserArea.Controls.Add(this.label6);
            this.pnlUserArea.Controls.Add(this.lnkExerciseObs);
            this.pnlUserArea.Controls.Add(this.htbEquipment);
            this.pnlUserArea.Controls.Add(this.label5);
            this.pnlUserArea.Controls.Add(this.htbExercise);
            this.pnlUserArea.Controls.Add(this.htbTraining);
            this.pnlUserArea.Controls.Add(this.label7);
            this.pnlUserArea.Controls.Add(this.htbLoad);
            this.pnlUserArea.Controls.Add(this.label1);
            this.pnlUserArea.Controls.Add(this.label3);
            this.pnlUserArea.Controls.Add(this.lblRestInterval);
            this.pnlUserArea.Controls.Add(this.lblLoadPerception);
            this.pnlUserArea.Controls.Add(this.label4);
            this.pnlUserArea.Controls.Add(this.label2);
            this.pnlUserArea.Size = new System.Drawing.Size(629, 153);
            this.pnlUserArea.TabIndex = 0;
            this.pnlButtons.Location = new System.Drawing.Point(0, 153);
            this.pnlButtons.Size = new System.Drawing.Size(629, 57);
            this.pnlButtons.TabIndex = 1;
            this.btCancel.Click += new System.EventHandler(this.OnCancelClick);
            this.msgCtrl.Location = new System.Drawing.Point(0, 182);
            this.msgCtrl.Size = new System.Drawing.Size(629, 28);
            this.plnMain.Size = new System.Drawing.Size(629, 210);
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(17, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Treino";
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(57, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Exercício";
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(453, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(36, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Séries";
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(17, 49);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(69, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Equipamento";
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(540, 10);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(40, 13);
            this.label7.TabIndex = 3;
            this.label7.Text = "Cargas";
            this.htbLoad.Blocked = false;
            this.htbLoad.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.htbLoad.DontProcessValidating = true;
            this.htbLoad.DontValidate = true;
            this.htbLoad.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbLoad.IsDigits = false;
            this.htbLoad.IsDropDown = false;
            this.htbLoad.IsFloat = false;
            this.htbLoad.Location = new System.Drawing.Point(543, 26);
            this.htbLoad.MaxTextLength = 20;
            this.htbLoad.Name = "htbLoad";
            this.htbLoad.PopupTimeout = 300;
            this.htbLoad.SelectedItem = null;
            this.htbLoad.ShowPopDown = false;
            this.htbLoad.ShowPopupOnEnter = true;
            this.htbLoad.Size = new System.Drawing.Size(74, 20);
            this.htbLoad.TabIndex = 4;
            this.htbLoad.UseItemsAsHeader = false;
            this.htbTraining.Blocked = false;
            this.htbTraining.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.htbTraining.DataFieldOrderBy = "";
            this.htbTraining.DataFieldText = "Name";
            this.htbTraining.DataFieldValue = "ID";
            this.htbTraining.DontProcessValidating = false;
            this.htbTraining.DontValidate = false;
            this.htbTraining.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbTraining.IsDigits = false;
            this.htbTraining.IsDropDown = false;
            this.htbTraining.IsFloat = false;
            this.htbTraining.Limit = 20;
            this.htbTraining.Location = new System.Drawing.Point(20, 26);
            this.htbTraining.MaxTextLength = int.MaxValue;
            this.htbTraining.Name = "htbTraining";
            this.htbTraining.PopupTimeout = 300;
            this.htbTraining.QuerySQL = "select id,name from training where id=-1";
            this.htbTraining.SelectedItem = null;
            this.htbTraining.ShowPopDown = true;
            this.htbTraining.ShowPopupOnEnter = true;
            this.htbTraining.Size = new System.Drawing.Size(34, 20);
            this.htbTraining.TabIndex = 1;
            this.htbTraining.UseItemsAsHeader = false;
            this.htbTraining.Enter += new System.EventHandler(this.OnTrainingEnter);
            this.htbTraining.Validating += new System.ComponentModel.CancelEventHandler(this.OnTrainingValidating);
            this.htbExercise.Blocked = true;
            this.htbExercise.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.htbExercise.DataFieldOrderBy = "v.full_name";
            this.htbExercise.DataFieldText = "v.full_name";
            this.htbExercise.DataFieldValue = "v.exercise_id";
            this.htbExercise.DontProcessValidating = false;
            this.htbExercise.DontValidate = false;
            this.htbExercise.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbExercise.IsDigits = false;
            this.htbExercise.IsDropDown = true;
            this.htbExercise.IsFloat = false;
            this.htbExercise.Limit = 200;
            this.htbExercise.Location = new System.Drawing.Point(60, 26);
            this.htbExercise.MaxTextLength = int.MaxValue;
            this.htbExercise.Name = "htbExercise";
            this.htbExercise.PopupTimeout = 300;
            this.htbExercise.QuerySQL = "select * from vw_exercise v WHERE V.EXERCISE_STATUS=1";
            this.htbExercise.SelectedItem = null;
            this.htbExercise.ShowPopDown = true;
            this.htbExercise.ShowPopupOnEnter = true;
            this.htbExercise.Size = new System.Drawing.Size(390, 20);
            this.htbExercise.TabIndex = 2;
            this.htbExercise.UseItemsAsHeader = false;
            this.htbExercise.SelectionChanged += new System.EventHandler(this.htbExercise_SelectionChanged);
            this.htbExercise.ItemNotInCollection += new System.EventHandler(this.OnExerciseItemNotInCollection);
            this.htbExercise.Enter += new System.EventHandler(this.OnExerciseEnter);
            this.htbExercise.Leave += new System.EventHandler(this.OnExerciseLeave);
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(230, 49);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(70, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Observações";
            this.htbEquipment.Blocked = false;
            this.htbEquipment.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.htbEquipment.DataFieldOrderBy = "";
            this.htbEquipment.DataFieldText = "V.FULL_NAME";
            this.htbEquipment.DataFieldValue = "V.ID";
            this.htbEquipment.DontProcessValidating = false;
            this.htbEquipment.DontValidate = false;
            this.htbEquipment.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbEquipment.IsDigits = false;
            this.htbEquipment.IsDropDown = true;
            this.htbEquipment.IsFloat = false;
            this.htbEquipment.Limit = 100;
            this.htbEquipment.Location = new System.Drawing.Point(20, 65);
            this.htbEquipment.MaxTextLength = int.MaxValue;
            this.htbEquipment.Name = "htbEquipment";
            this.htbEquipment.PopupTimeout = 300;
            this.htbEquipment.QuerySQL = "SELECT V.ID, V.FULL_NAME FROM VW_EQUIPMENT V INNER JOIN REL_EXERCISE_EQUIPMENT REE ON (V.ID=REE.EQUIPMENT_ID AND REE.EXERCISE_ID=0)";
            this.htbEquipment.SelectedItem = null;
            this.htbEquipment.ShowPopDown = true;
            this.htbEquipment.ShowPopupOnEnter = true;
            this.htbEquipment.Size = new System.Drawing.Size(207, 20);
            this.htbEquipment.TabIndex = 5;
            this.htbEquipment.UseItemsAsHeader = false;
            this.htbEquipment.ItemNotInCollection += new System.EventHandler(this.OnEquipmentItemNotInCollection);
            this.lnkExerciseObs.AutoSize = true;
            this.lnkExerciseObs.Location = new System.Drawing.Point(559, 49);
            this.lnkExerciseObs.Name = "lnkExerciseObs";
            this.lnkExerciseObs.Size = new System.Drawing.Size(58, 13);
            this.lnkExerciseObs.TabIndex = 0;
            this.lnkExerciseObs.TabStop = true;
            this.lnkExerciseObs.Text = "clique aqui";
            this.lnkExerciseObs.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkExerciseObs_LinkClicked);
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(386, 49);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(172, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "Para cadastrar novas observações";
            this.htbObservations.Blocked = false;
            this.htbObservations.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.htbObservations.DataFieldText = "description";
            this.htbObservations.DataFieldValue = "id";
            this.htbObservations.DataTable = "exercise_obs";
            this.htbObservations.DontProcessValidating = true;
            this.htbObservations.DontValidate = true;
            this.htbObservations.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbObservations.IsDigits = false;
            this.htbObservations.IsDropDown = true;
            this.htbObservations.IsFloat = false;
            this.htbObservations.Limit = 10;
            this.htbObservations.Location = new System.Drawing.Point(233, 65);
            this.htbObservations.MaxTextLength = int.MaxValue;
            this.htbObservations.Name = "htbObservations";
            this.htbObservations.PopupTimeout = 300;
            this.htbObservations.SelectedItem = null;
            this.htbObservations.ShowPopDown = true;
            this.htbObservations.ShowPopupOnEnter = true;
            this.htbObservations.Size = new System.Drawing.Size(384, 20);
            this.htbObservations.TabIndex = 6;
            this.htbObservations.UseItemsAsHeader = false;
            this.htbRepeat.Blocked = false;
            this.htbRepeat.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.htbRepeat.DataFieldText = "name";
            this.htbRepeat.DataFieldValue = "id";
            this.htbRepeat.DataTable = "repeat";
            this.htbRepeat.DontProcessValidating = true;
            this.htbRepeat.DontValidate = true;
            this.htbRepeat.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbRepeat.IsDigits = false;
            this.htbRepeat.IsDropDown = true;
            this.htbRepeat.IsFloat = false;
            this.htbRepeat.Limit = 10;
            this.htbRepeat.Location = new System.Drawing.Point(456, 26);
            this.htbRepeat.MaxTextLength = int.MaxValue;
            this.htbRepeat.Name = "htbRepeat";
            this.htbRepeat.PopupTimeout = 300;
            this.htbRepeat.SelectedItem = null;
            this.htbRepeat.ShowPopDown = true;
            this.htbRepeat.ShowPopupOnEnter = true;
            this.htbRepeat.Size = new System.Drawing.Size(81, 20);
            this.htbRepeat.TabIndex = 3;
            this.htbRepeat.UseItemsAsHeader = false;
            this.lblLoadPerception.AutoSize = true;
            this.lblLoadPerception.BackColor = System.Drawing.Color.Transparent;
            this.lblLoadPerception.Location = new System.Drawing.Point(82, 88);
            this.lblLoadPerception.Name = "lblLoadPerception";
            this.lblLoadPerception.Size = new System.Drawing.Size(105, 13);
            this.lblLoadPerception.TabIndex = 8;
            this.lblLoadPerception.Text = "Percepção de Carga";
            this.lblRestInterval.AutoSize = true;
            this.lblRestInterval.BackColor = System.Drawing.Color.Transparent;
            this.lblRestInterval.Location = new System.Drawing.Point(17, 88);
            this.lblRestInterval.Name = "lblRestInterval";
            this.lblRestInterval.Size = new System.Drawing.Size(55, 13);
            this.lblRestInterval.TabIndex = 8;
            this.lblRestInterval.Text = "Descanso";
            this.htbLoadPerception.Blocked = false;
            this.htbLoadPerception.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.htbLoadPerception.DontProcessValidating = false;
            this.htbLoadPerception.DontValidate = false;
            this.htbLoadPerception.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbLoadPerception.IsDigits = false;
            this.htbLoadPerception.IsDropDown = false;
            this.htbLoadPerception.IsFloat = false;
            this.htbLoadPerception.Location = new System.Drawing.Point(83, 104);
            this.htbLoadPerception.MaxTextLength = int.MaxValue;
            this.htbLoadPerception.Name = "htbLoadPerception";
            this.htbLoadPerception.PopupTimeout = 1000;
            this.htbLoadPerception.SelectedItem = null;
            this.htbLoadPerception.ShowPopDown = true;
            this.htbLoadPerception.ShowPopupOnEnter = true;
            this.htbLoadPerception.Size = new System.Drawing.Size(217, 20);
            this.htbLoadPerception.TabIndex = 8;
            this.htbLoadPerception.UseItemsAsHeader = false;
            this.htbRestInterval.Blocked = false;
            this.htbRestInterval.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.htbRestInterval.DontProcessValidating = false;
            this.htbRestInterval.DontValidate = false;
            this.htbRestInterval.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbRestInterval.IsDigits = false;
            this.htbRestInterval.IsDropDown = false;
            this.htbRestInterval.IsFloat = false;
            this.htbRestInterval.Location = new System.Drawing.Point(20, 104);
            this.htbRestInterval.Mask = "00:00";
            this.htbRestInterval.MaxTextLength = int.MaxValue;
            this.htbRestInterval.Name = "htbRestInterval";
            this.htbRestInterval.PopupTimeout = 1000;
            this.htbRestInterval.SelectedItem = null;
            this.htbRestInterval.ShowPopDown = true;
            this.htbRestInterval.ShowPopupOnEnter = true;
            this.htbRestInterval.Size = new System.Drawing.Size(40, 20);
            this.htbRestInterval.TabIndex = 7;
            this.htbRestInterval.UseItemsAsHeader = false;
            this.htbRestInterval.ValidatingType = typeof(System.DateTime);
            this.htbRestInterval.Validating += new System.ComponentModel.CancelEventHandler(this.htbRestInterval_Validating);
            this.chkMeasurementCorrected.AutoSize = true;
            this.chkMeasurementCorrected.BackColor = System.Drawing.Color.Transparent;
            this.chkMeasurementCorrected.Location = new System.Drawing.Point(316, 107);
            this.chkMeasurementCorrected.Name = "chkMeasurementCorrected";
            this.chkMeasurementCorrected.Size = new System.Drawing.Size(109, 17);
            this.chkMeasurementCorrected.TabIndex = 11;
            this.chkMeasurementCorrected.Text = "Aferição Corrigida";
            this.chkMeasurementCorrected.UseVisualStyleBackColor = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "TrainingInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(629, 210);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.plnMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Snapshot of the suggestion lists for one fiche, all read in the constructor. The lists
        /// are materialized as arrays so reading a property never runs a query again. Equipment is
        /// kept as raw rows so GetEquipments can filter by exercise in memory.
        /// </summary>
        private class KurupiItemsCache
        {
            private static readonly string[] IgnoreTrainNames = { PreTrainText, PostTrainText };

            private readonly List<DataObjectRow> _equipmentRows;
            private readonly IEnumerable<KurupiTextItem> _exercises;
            private readonly IEnumerable<KurupiTextItem> _observations;
            private readonly IEnumerable<KurupiTextItem> _repeats;
            private readonly IEnumerable<KurupiTextItem> _trainings;

            public KurupiItemsCache(long ficheId)
            {
                var trainingRows = DataObjectRow.Select("SELECT ID, NAME FROM TRAINING T WHERE FICHE_ID = ?", ficheId);
                // The filter is lazy, but LoadKurupiItems turns it into an array before the
                // constructor returns.
                var trainings = trainingRows.Where(row => !IgnoreTrainNames.Contains(row["NAME"].To<string>()));
                var exerciseRows = DataObjectRow.Select("SELECT * FROM VW_EXERCISE V WHERE V.EXERCISE_STATUS = 1 order by v.FULL_NAME");
                var repeatRows = DataObjectRow.Select("SELECT * FROM REPEAT");
                var observationRows = DataObjectRow.Select("SELECT * FROM EXERCISE_OBS");
                _exercises = LoadKurupiItems("FULL_NAME", "EXERCISE_ID", exerciseRows);
                _repeats = LoadKurupiItems("NAME", "ID", repeatRows);
                _observations = LoadKurupiItems("DESCRIPTION", "ID", observationRows);
                _trainings = LoadKurupiItems("NAME", "ID", trainings);
                // Yields one row per equipment and exercise pair, so the same equipment appears
                // once for each exercise linked to it.
                _equipmentRows = DataObjectRow.Select("SELECT V.ID, V.FULL_NAME, REE.EXERCISE_ID FROM VW_EQUIPMENT V INNER JOIN REL_EXERCISE_EQUIPMENT REE ON ( V.ID = REE.EQUIPMENT_ID )");
            }

            public IEnumerable<KurupiTextItem> Trainings
            {
                get { return _trainings; }
            }

            public IEnumerable<KurupiTextItem> Exercises
            {
                get { return _exercises; }
            }

            public IEnumerable<KurupiTextItem> Repeats
            {
                get { return _repeats; }
            }

            public IEnumerable<KurupiTextItem> Observations
            {
                get { return _observations; }
            }

            /// <summary>
            /// Keeps the rows whose EXERCISE_ID equals the argument, ordered by name. For example,
            /// id 12 gives that exercise's equipment, and an id with no links gives an empty array.
            /// </summary>
            public IEnumerable<KurupiTextItem> GetEquipments(long exerciseId)
            {
                return LoadKurupiItems("FULL_NAME", "ID", _equipmentRows
                    .Where(row => row["EXERCISE_ID"].To<long>() == exerciseId)
                    .OrderBy(row => row["FULL_NAME"]))
                    .ToArray();
            }

            /// <summary>
            /// Each Tag is the raw column value as read, so its runtime type comes from the
            /// database. SetKurupiItems compares Tags with Equals, and UpdateEquipment converts the
            /// selected value with Convert.ToInt64.
            /// </summary>
            private IEnumerable<KurupiTextItem> LoadKurupiItems(string textFieldName, string valueFieldName, IEnumerable<DataObjectRow> rows)
            {
                return rows
                    .Select(row => new KurupiTextItem(row[textFieldName].To<string>(), row[valueFieldName]))
                    .ToArray();
            }
        }
    }
}
