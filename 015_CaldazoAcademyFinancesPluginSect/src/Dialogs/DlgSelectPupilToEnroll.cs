/*
 * A form for enrolling a pupil in classes. The caller first sets PupilClassId, which fills the
 * grid with classes sharing that class's attributes. Choosing a pupil, in the query box or through
 * the new-pupil link, reloads that pupil's scheme-item list and existing enrollments, then refills
 * the grid with those enrollments pre-checked and locked. Confirm copies the combo value into
 * SchemeItemId, runs Validate, and closes with OK only if it passes. The caller then reads
 * NewCheckedPupilClasses, NewUncheckedPupilClasses, SchemeItemId and ReserveDate.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Caldazo.Academy.FinancesPlugin.Sections.Dialogs {
    public partial class DlgSelectPupilToEnroll : Form {
        /// <summary>
        /// The chosen pupil's existing class enrollments. The grid uses them to pre-check and lock
        /// rows, and the two diff properties compare against them. The list stays empty until a
        /// pupil is picked.
        /// </summary>
        public List<Caldazo.Academy.Lib.DataObjects.RelPupilClass> _pupilClasses = new List<Lib.DataObjects.RelPupilClass>();
        long _selectedSchemeItemId;
        long _pupilId;
        public long _pupilClassId;
        /// <summary>
        /// MinValue means no reservation date is known yet, so Validate leaves the reserve dialog's
        /// own default in place.
        /// </summary>
        private System.DateTime _reserveDate = System.DateTime.MinValue;

        public long PupilId {
            get { return _pupilId; }
            set {
                _pupilId = value;
            }
        }
        /// <summary>
        /// Setting this refills the grid at once. It relies on the columns already being configured
        /// in the constructor.
        /// </summary>
        public long PupilClassId {
            get { return _pupilClassId; }
            set {
                _pupilClassId = value;
                FillTables();
            }
        }
        /// <summary>
        /// Class IDs that are checked in the grid but not among the pupil's existing enrollments.
        /// Each row's Tag is its DataRow, and its "ID" column is read. Example: existing {5},
        /// checked {5, 7} gives {7}.
        /// </summary>
        public long[] NewCheckedPupilClasses {
            get {
            return
                dlvCurrentPupilClasses.Items.Cast<ListViewItem>()
                .Where(item => {
                    return (item.Checked && _pupilClasses.Where(x => x.PupilClassId == System.Convert.ToInt64((item.Tag as System.Data.DataRow)["ID"])).Count() == 0);
                })
                .Select(item => System.Convert.ToInt64((item.Tag as System.Data.DataRow)["ID"])).ToArray();
            }
        }

        /// <summary>
        /// Class IDs the pupil is already enrolled in whose rows are now unchecked, using the same
        /// Tag/ID lookup as NewCheckedPupilClasses.
        /// </summary>
        public long[] NewUncheckedPupilClasses {
            get
            {
                return
                    dlvCurrentPupilClasses.Items.Cast<ListViewItem>()
                    .Where(item =>
                    {
                        return (!item.Checked && _pupilClasses.Where(x => x.PupilClassId == System.Convert.ToInt64((item.Tag as System.Data.DataRow)["ID"])).Count() > 0);
                    })
                    .Select(item => System.Convert.ToInt64((item.Tag as System.Data.DataRow)["ID"])).ToArray();
            }
        }

        public DlgSelectPupilToEnroll() {
            InitializeComponent();
            // Columns must exist before any data source is bound, so this runs right after
            // InitializeComponent.
            ConfigGridHeaders();
        }

        private long GetSelectedSchemeItemId() {
            // The combo's ValueMember is "Tag", so this returns the Tag of the selected
            // HyperTextItem: 0, -10 or a scheme item id.
            return System.Convert.ToInt64(cmbSchemeItems.SelectedValue);
        }

        private void OnPnlDataPaint(object sender, PaintEventArgs e) {
            Panel panel = sender as Panel;
            // Draws an etched line along the top edge of the data panel, below the white header
            // panel.
            ControlPaint.DrawBorder3D(e.Graphics,
                                      new System.Drawing.Rectangle(0, 0, panel.Width, panel.Height),
                                      Border3DStyle.Etched,
                                      Border3DSide.Top);
        }

        public long SchemeItemId { get; set; }

        public System.DateTime ReserveDate {
            get { return _reserveDate; }
            set { _reserveDate = value; }
        }

        private void OnLoad(object sender, System.EventArgs e) {
            // At load PupilId is still whatever the caller set, so the list may hold only the two
            // fixed entries.
            RefreshSchemeItemComboBox();
        }

        private void OnCmbSchemeItemsSelectedValueChanged(object sender, System.EventArgs e) {
            _selectedSchemeItemId = GetSelectedSchemeItemId();
        }

        private void RefreshSchemeItemComboBox() {
            List<TalnoZa.HyperTextItem> itens = GetPupilSchemeItems();
            cmbSchemeItems.DataSource = itens;
            // Selects the last entry. With no scheme items that is "Reserva" (-10); otherwise it
            // is the pupil's last scheme item.
            cmbSchemeItems.SelectedIndex = cmbSchemeItems.Items.Count - 1;
            _selectedSchemeItemId = GetSelectedSchemeItemId();
        }

        private List<TalnoZa.HyperTextItem> GetPupilSchemeItems() {
            // Two fixed pseudo-items come first: 0 for a full scholarship and -10 for a
            // reservation. Validate branches on these values.
            List<TalnoZa.HyperTextItem> schemeItems = new List<TalnoZa.HyperTextItem>() { new TalnoZa.HyperTextItem("Bolsa Integral", 0), new TalnoZa.HyperTextItem("Reserva", -10) };
            // Adds one entry per scheme item of the pupil, loading its product and activity. The
            // text reads like "<activity> 2 vezes/<frequency type>", and the value is the scheme
            // item id.
            Caldazo.Academy.Lib.DataObjects.SchemeItem.GetFromPupil(PupilId, true)
                .ForEach(x =>
                {
                    Caldazo.Academy.Lib.DataObjects.Product product = new Lib.DataObjects.Product(x.ProductId);
                    string name = new Caldazo.Academy.Lib.DataObjects.Activity(product.ActivityId).Name;
                    int frequency = product.Frequency;
                    schemeItems.Add(new TalnoZa.HyperTextItem($"{name} {frequency} vezes/{Lib.Util.Constants.FrequencyTypeConst.GetNameByValue(product.FrequencyType)}", x.Id));
                });
            return schemeItems;
        }

        private void HtbPupilValidated(object sender, System.EventArgs e) {
            // Runs after the pupil box validates. Everything that depends on the pupil is rebuilt
            // in order: first the id, then the scheme items, then the enrollments, then the grid.
            PupilId = System.Convert.ToInt64(htbPupil.SelectedValue);
            RefreshSchemeItemComboBox();
            cmbSchemeItems.SelectedValueChanged += new System.EventHandler(this.OnCmbSchemeItemsSelectedValueChanged);
            // This must be loaded before FillTables, because ItemFill reads it to pre-check rows.
            _pupilClasses = Caldazo.Academy.Lib.DataObjects.RelPupilClass.SelectByPupil(PupilId);
            FillTables();
        }

        private void BtnConfirmClick(object sender, System.EventArgs e) {
            // The combo value is captured before Validate, since Validate decides its checks from
            // SchemeItemId.
            SchemeItemId = System.Convert.ToInt64(cmbSchemeItems.SelectedValue);
            if (Validate())
                DialogResult = DialogResult.OK;
        }

        private void BtnCancelClick(object sender, System.EventArgs e) {
            DialogResult = DialogResult.Cancel;
        }

        private void lnkInsertPupil_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens a quick-entry dialog hosting the pupil input control, disposed on exit. If a
            // pupil was saved, the code selects it and repeats the same refresh as
            // HtbPupilValidated.
            using (Caldazo.Academy.Lib.Sections.Dialogs.DlgFastInputControlContainer form = new Caldazo.Academy.Lib.Sections.Dialogs.DlgFastInputControlContainer())
            {
                form.Text = "Inserir um novo Aluno...";
                form.Description = "Informe os dados nos campos abaixo para cadastrar um novo Aluno.";
                Caldazo.Academy.FinancesPlugin.Sections.Inputs.PupilDataInputControl inputControl = new Inputs.PupilDataInputControl();
                form.InnerControl = inputControl;
                inputControl.DialogOwner = form;
                form.ShowDialog(this);
                if (inputControl.InsertedPupil != null)
                {
                    Caldazo.Academy.Lib.DataObjects.Person person = new Caldazo.Academy.Lib.DataObjects.Person(inputControl.InsertedPupil.PersonId);
                    // The box shows "name - code", and the pupil id becomes its selected value.
                    htbPupil.SetSelectedItem($"{person.Name} - {person.Code}", inputControl.InsertedPupil.Id);
                    PupilId = System.Convert.ToInt64(htbPupil.SelectedValue);
                    RefreshSchemeItemComboBox();
                    _pupilClasses = Caldazo.Academy.Lib.DataObjects.RelPupilClass.SelectByPupil(PupilId);
                    FillTables();
                }
            }
        }

        private void FillTables() {
            // The lock handler is detached while binding. Otherwise it would reset ItemFill's
            // programmatic checks on existing enrollments back to unchecked.
            dlvCurrentPupilClasses.ItemCheck -= new System.Windows.Forms.ItemCheckEventHandler(dlvCurrentPupilClasses_ItemCheck);
            Caldazo.Academy.Lib.DataObjects.PupilClass attribPupilClass = new Caldazo.Academy.Lib.DataObjects.PupilClass(_pupilClassId);
            // Loads classes matching the reference class's activity, level, room, teacher, status
            // and code.
            dlvCurrentPupilClasses.DataSource = Caldazo.Academy.Lib.DataObjects.PupilClass.SelectToGridView(0, 10000, "", attribPupilClass.ActivityId, attribPupilClass.LevelId, attribPupilClass.RoomId, attribPupilClass.TeacherId, "", attribPupilClass.Status, attribPupilClass.Code);
            dlvCurrentPupilClasses.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(dlvCurrentPupilClasses_ItemCheck);
        }

        private void ConfigGridHeaders() {
            dlvCurrentPupilClasses.AddColumnField("ROOM_NAME", "Local", 50);
            dlvCurrentPupilClasses.AddColumnField("NAME", "Atividade", 100);
            dlvCurrentPupilClasses.AddColumnField("LEVEL_NAME", "Nível", 100);
            dlvCurrentPupilClasses.AddColumnField("CODE_CORRECT", "Código", 50);
            dlvCurrentPupilClasses.AddColumnField("DAY_OF_WEEK", "Dia da Semana", 50);
            dlvCurrentPupilClasses.AddColumnField("HORARIO", "Horário", 100);
            dlvCurrentPupilClasses.AddColumnField("VACANCIES_CORRECT", "V", 30);
            dlvCurrentPupilClasses.AddColumnField("OCCUPANCY_CORRECT", "O", 30);

            dlvCurrentPupilClasses.IconField = "NO_FIELD";
        }

        private void dlvCurrentPupilClasses_ItemFill(object sender, TalnoZa.ListView.DataListViewArgs e) {
            // A white background marks a row as selectable. ItemCheck treats any other color as
            // locked.
            e.Item.BackColor = System.Drawing.Color.White;

            long pupilClassId = System.Convert.ToInt64(e.Row["id"]);
            // The reference class is pre-checked. It stays user-editable unless it is full or
            // already an enrollment.
            if (pupilClassId == PupilClassId) {
                e.Item.Checked = true;
            }

            // The pupil's existing enrollments are pre-checked. ItemCheck also locks them.
            if (PupilId > 0 && _pupilClasses.Where(item => item.PupilClassId == pupilClassId).Count() > 0) {
                e.Item.Checked = true;
            }

            // A row counts as full when occupancy reaches vacancies plus the configured excess.
            // Example: 10 vacancies and an excess of 2 make 12 occupied full, so the row turns
            // pink and is locked.
            if (System.Convert.ToInt32(e.Row["OCCUPANCY_CORRECT"]) >= System.Convert.ToInt32(e.Row["VACANCIES_CORRECT"]) + Lib.RegistryData.AppRegistry.Instance.ExcessVacancies) {
                e.Item.BackColor = System.Drawing.Color.FromArgb(0xff, 0xD7, 0xD7);
            }
            ListViewItem.ListViewSubItem subItem = e.Item.SubItems[5];
            subItem.Text = Caldazo.Academy.Lib.Util.Constants.DaysOfWeekConst.GetNameByValue(e.Row["DAY_OF_WEEK"]);
        }

        private void dlvCurrentPupilClasses_ItemCheck(object sender, ItemCheckEventArgs e) {
            ListViewItem item = dlvCurrentPupilClasses.Items[e.Index];
            // Reverts the user's change on full rows and on existing enrollments by keeping the
            // current check state.
            if (item.BackColor != System.Drawing.Color.White || _pupilClasses.Where(x => x.PupilClassId == System.Convert.ToInt64((item.Tag as System.Data.DataRow)["ID"])).Any()) {
                e.NewValue = e.CurrentValue;
            }
        }

        /// <summary>
        /// Returns false after showing a message or when a sub-dialog is cancelled. Any scheme item
        /// id not covered by the three branches passes.
        /// </summary>
        private bool Validate() {
            if (PupilId <= 0) {
                System.Windows.Forms.MessageBox.Show("Selecione um aluno para a matrícula", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }

            if (SchemeItemId > 0) {
                Caldazo.Academy.Lib.DataObjects.SchemeItem schemeItem = new Caldazo.Academy.Lib.DataObjects.SchemeItem(SchemeItemId);
                Caldazo.Academy.Lib.DataObjects.Product product = new Caldazo.Academy.Lib.DataObjects.Product(schemeItem.ProductId);
                // total starts at the classes already enrolled under this scheme item, and each
                // newly checked class adds one.
                List<Caldazo.Academy.Lib.DataObjects.RelPupilClass> relPupilClasses = Caldazo.Academy.Lib.DataObjects.RelPupilClass.SelectBySchemeItem(SchemeItemId);
                int total = relPupilClasses.Count;
                foreach (long newPupilClassId in NewCheckedPupilClasses) {
                    Caldazo.Academy.Lib.DataObjects.PupilClass pupilClass = new Caldazo.Academy.Lib.DataObjects.PupilClass(newPupilClassId);
                    Lib.DataObjects.Activity activity = new Lib.DataObjects.Activity(product.ActivityId);

                    // Every newly checked class must belong to the same activity as the scheme
                    // item's product.
                    if (activity.Id != pupilClass.ActivityId) {
                        MessageBox.Show("O item do plano selecionado não permite matrícula nessa turma!", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        return false;
                    }

                    // Rejects once the running count exceeds the product frequency. Example:
                    // frequency 2 and 1 existing enrollment, plus two new classes, gives 2 then 3,
                    // so the second new class fails.
                    if ((++total) > product.Frequency) {
                        MessageBox.Show($"O Aluno não pode mais ser matriculado na turma pelo item de plano '{string.Format("{0} {1} vezes/semana", new Lib.DataObjects.Activity(product.ActivityId).Name, product.Frequency)}'", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        return false;
                    }
                }
            }
            else if (SchemeItemId == 0) {
                // A full scholarship only needs the user to confirm.
                if (System.Windows.Forms.MessageBox.Show("Deseja matricular através de uma bolsa integral nesta turma?", "Atenção", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.OK) {
                    return false;
                }
            }
            else if (SchemeItemId == -10) {
                using (Caldazo.Academy.Lib.Sections.Dialogs.DlgReserve form = new Caldazo.Academy.Lib.Sections.Dialogs.DlgReserve()) {
                    // Pre-fills the reserve dialog with the date from a previous confirm attempt.
                    if (ReserveDate != System.DateTime.MinValue)
                        form.ReleaseDate = ReserveDate;
                    if (form.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        return false;
                    // The chosen release date is kept for the caller and for any later retry.
                    ReserveDate = form.ReleaseDate;
                }
            }
            return true;
        }
    }
}
