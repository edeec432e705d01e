/*
 * Shows a pupil's training sheets (fiches) as a sub-table under the selected pupil row, and swaps
 * the inherited toolbar for New, Details, Print and Clone buttons handled here. Loading goes
 * through the base class: OnRefreshTableRequest starts an asynchronous refresh only when a parent
 * row exists, and AsyncLoadData queries the fiches for that row's ID. OnItemFill then rewrites
 * three cells of each list item into a start-state text, a sessions-or-weeks summary and a status
 * description. Creating, cloning and opening a fiche all end in a non-modal DlgFiche owned by this
 * control. Removal deletes a fiche along with its trainings and their exercise links.
 */
using System;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;

using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Sections.SubSections;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs;
using Caldazo.Academy.BodyBuilderPlugin.Sections.Dialogs;
using Caldazo.Academy.Lib.Print;

using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.EnumsUtil;
using TalnoZa.Patterns;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.SubSections
{
    public class FicheSubTableControl : SubTableControl
    {
        public event EventHandler OnFicheRemoved;
        public event EventHandler OnGoToFicheRequested;

        public FicheSubTableControl()
            : base()
        {
            this.InitializeComponent();

            // Adiciona as colunas na tabela de detalhe
            this.AddColumn("ID", "Código", null, 50);
            this.AddColumn("INITIAL_DATE", "Data do Inicio", "{0:dd/MM/yyyy}", 80);
            // The Duração and Status columns both bind EXPIRATION_DATE, but OnItemFill overwrites
            // sub-items 2 and 4 with the summary and the status description, so the bound date is
            // not what appears in them.
            this.AddColumn("EXPIRATION_DATE", "Duração", "{0:dd/MM/yyyy}", 200);
            this.AddColumn("SESSION_COUNT", "Sessões Treinadas", null, 30);
            this.AddColumn("EXPIRATION_DATE", "Status", null, 80);
            this.AddColumn("EMPLOYEE_NAME", "Responsável", null, 150);
            this.AddColumn("name", "Desc. Treino", null, 150);

            // Troca os botões da tabela de detalhe
            ToolStripButton buttonNew = new ToolStripButton("Nova", Properties.Resources.newfiche_16);
            ToolStripButton buttonPrint = new ToolStripButton("Imprimir", Properties.Resources.printer_16);

            ToolStripButton buttonDetails = new ToolStripButton("Detalhes", Properties.Resources.mag_16);

            // Remove botões antigos
            this.tsSubTable.Items.RemoveAt(0);
            this.tsSubTable.Items.RemoveAt(0);
            this.tsSubTable.Items.RemoveAt(1);
            this.tsSubTable.Items.RemoveAt(1);
            this.tsSubTable.Items.RemoveAt(1);
            this.tsSubTable.Items.RemoveAt(1);

            // Add novos botões
            this.InsertToolItem(0, buttonNew);      // Nova
            this.InsertToolItem(1, buttonDetails);  // Detalhes
            this.InsertToolItem(2, buttonPrint);    // Imprmir
            this.InsertToolItem(3, new ToolStripSeparator());

            ToolStripButton clonar = new ToolStripButton("Clonar", Properties.Resources.clonefiche_16);
            this.InsertToolItem(4, clonar);        // Clonar
            clonar.Click += new EventHandler(tsbButtonCloneFiche_Click);

            this.InsertToolItem(5, new ToolStripSeparator());

            // Cria os eventos dos botões.
            buttonNew.Click += new EventHandler(tsbButtonNewFiche_Click);
            buttonDetails.Click += new EventHandler(tsbButtonDetails_Click);
            buttonPrint.Click += new EventHandler(tsbButtonPrintFiche_Click);
        }

        private void tsbButtonCloneFiche_Click(object sender, EventArgs e)
        {
            // The pupil id comes from the parent row this sub-table belongs to, not from the
            // selected fiche, so cloning works even with no fiche selected.
            long pupilId = Convert.ToInt64(this.Row["id"]);

            using (DlgFastInputControlContainer dlg = new DlgFastInputControlContainer())
            {
                dlg.Text = "Clone uma novo Treino...";
                dlg.Description = "Informe os dados pedidos abaixo.";

                CloneFicheInputControl clone = new CloneFicheInputControl(pupilId, false);

                clone.PupilId = pupilId;

                // With both set to null, the form binds Enter and Escape to no button.
                dlg.AcceptButton = null;
                dlg.CancelButton = null;
                dlg.InnerControl = clone;

                dlg.ShowDialog(this);

                if (dlg.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    // After OK, the new fiche's id is read back from the inner control's
                    // InputDataRow and used to open it for editing.
                    long ficheId = Convert.ToInt64(dlg.InnerControl.InputDataRow["id"]);

                    DlgFiche newFiche = new DlgFiche();

                    newFiche.SectionOwner = this;
                    newFiche.FicheId = ficheId;
                    newFiche.Show();

                    // The timeline is notified only when the clone dialog returned OK.
                    TimelinePersonSync.NotifyFicheChangedByFicheId(ficheId);
                }
            }

        }

        void tsbButtonPrintFiche_Click(object sender, EventArgs e)
        {
            DataRow row = this.GetSelectedRow();

            // With no selected row, the button does nothing.
            if (row != null)
            {
                PrintFiche gen = new PrintFiche();

                long ficheId = Convert.ToInt64(row["ID"]);
                using (DlgSelectTrainning dlg = new DlgSelectTrainning(ficheId))
                {
                    if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        long[] trainningIds = dlg.TrainningIds;

                        // PrintAllTrains replaces whatever the dialog selected with the ids of
                        // every training of the fiche, so the printout always covers the whole
                        // sheet.
                        if (dlg.PrintAllTrains)
                        {
                            trainningIds = Training.GetFromFiche(ficheId).Select<Training, long>((training) => { return training.Id; }).ToArray();
                        }

                        gen.Print(ficheId, trainningIds);
                    }
                }
            }
        }

        private void tsbButtonDetails_Click(object sender, EventArgs e)
        {
            this.OpenSelected();
        }

        private void OpenSelected()
        {
            DataRow row = this.GetSelectedRow();

            if (row != null)
            {
                DlgFiche fiche = new DlgFiche();

                fiche.SectionOwner = this;
                fiche.FicheId = Convert.ToInt64(row["ID"]);
                fiche.Show();
            }
        }

        private void tsbButtonNewFiche_Click(object sender, EventArgs e)
        {
            this.OnInsertRecord();
        }

        protected override void OnRefreshTableRequest(string filter, DataRow row)
        {
            // Without a parent pupil row there is nothing to query, so no refresh is started and
            // the current list stays as it is.
            if (row != null)
            {
                this.OnAsyncRefreshTableRequest(filter, row);
            }
        }

        protected override object AsyncLoadData(AsyncFillTableObject sysncObject)
        {
            // The direct (long) cast only unboxes a value stored as Int64; an ID boxed as Int32 or
            // decimal would throw InvalidCastException here, whereas the sibling sub-tables use
            // Convert.ToInt64.
            return Fiche.SelectToGridViewPupil(sysncObject.Filter, (long)sysncObject.Row["ID"]);
        }

        protected override void OnInsertRecord()
        {
            // When the registry flag FicheTeacherConfirm is set, InsertFiche is passed as an
            // expression to PermissionManager.Evaluate; otherwise it is called directly from here.
            if (SingletonPattern<AppRegistry>.Instance.FicheTeacherConfirm)
            {
                Expression<Action> a = () => InsertFiche();

                SingletonPattern<PermissionManager>.Instance.Evaluate(a, TimeSpan.Zero, false, 0, true);
            }
            else
            {
                InsertFiche();
            }
        }

        [PermissionRequired("Musculação")]
        void InsertFiche()
        {
            using (DlgFastInputControlContainer dlg = new DlgFastInputControlContainer())
            {
                dlg.Text = "Inserir um novo Treino...";
                dlg.Description = "Os campos em negrito são de preenchimento obrigatório.";

                FicheInputControl fichInput = new FicheInputControl();
                fichInput.PupilId = Convert.ToInt64(this.Row["ID"]);

                dlg.InnerControl = fichInput;
                dlg.AcceptButton = null;
                dlg.CancelButton = null;

                // The table is refreshed before the dialog opens, so a newly saved fiche is not in
                // the list when the editor opens after OK.
                this.RefreshTable();

                if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    DlgFiche fiche = new DlgFiche();

                    fiche.SectionOwner = this;
                    // The new fiche is taken to be the pupil's fiche with the highest Id: with
                    // fiches 12, 37 and 40, the editor opens fiche 40. Last throws
                    // InvalidOperationException if the pupil has no fiches at all.
                    fiche.FicheId = Fiche.SelectByPupil(Convert.ToInt64(this.Row["ID"])).OrderBy<Fiche, long>(x => x.Id).Last().Id;
                    fiche.Show();
                }
            }
        }

        protected override void OnChangeRecord(DataRow row)
        {
            DlgFiche fiche = new DlgFiche();

            fiche.SectionOwner = this;
            fiche.FicheId = Convert.ToInt64(row["ID"]);
            fiche.Show();
        }

        protected override DataRow[] OnRemoveRecord(DataRow[] rows)
        {
            // Answering No removes nothing and returns the empty array below.
            if (MessageBox.Show(this, "Deseja remover o Treino selecionada do cadastro do aluno?", "Atenção", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                List<DataRow> result = new List<DataRow>();

                foreach (DataRow row in rows)
                {
                    long ficheId = Convert.ToInt64(row["ID"]);
                    Fiche fiche = new Fiche(ficheId);

                    try
                    {
                        // The timeline notification is sent before any delete, so it goes out even
                        // when a later delete fails and the row is kept.
                        Caldazo.Academy.Lib.DataObjects.TimelinePersonSync.NotifyFicheChangedByFicheId(ficheId);

                        //
                        // Remove os relacionamentos
                        //
                        List<Training> trainners = Training.GetFromFiche(fiche.Id);

                        // Deletion runs child-first: the exercise links of each training, then the
                        // training, and only after all trainings the fiche itself.
                        foreach (Training trainner in trainners)
                        {
                            List<RelExerciseTraining> exercises = RelExerciseTraining.GetFromTraining(trainner.Id);

                            foreach (RelExerciseTraining relExe in exercises)
                            {
                                relExe.Delete();
                            }

                            trainner.Delete();
                        }

                        fiche.Delete();
                        result.Add(row);

                        // OnFicheRemoved fires once for each fiche whose deletion completed, so
                        // removing three rows can raise it three times.
                        if (this.OnFicheRemoved != null)
                            this.OnFicheRemoved(this, EventArgs.Empty);
                    }
                    catch
                    {
                        // Any exception in the cascade shows this message, leaves the row out of
                        // the result and moves on to the next row. Links and trainings already
                        // deleted for that fiche are not restored by this code.
                        MessageBox.Show(this, string.Format("o Treino não pode ser removida."), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }

                // Only rows whose fiche was fully deleted are handed back to the base class.
                return result.ToArray();
            }

            return new DataRow[0];
        }

        protected override void OnItemFill(ListViewItem item, DataRow row)
        {
            string sessions = string.Empty, daysString = string.Empty;

            // DataConvert with a default of 0 turns a missing session_max into 0, which the range
            // check below then skips.
            Int32 maxSessions = DataConvert.ToInt32(row["session_max"], 0);
            EnumFicheStatus ficheStatus = (EnumFicheStatus)DataConvert.ToInt16(row["status"], 0);


            // For a fiche with status Next, the start-date cell shows a waiting text instead of
            // the date, and the end date is left off below.
            if (ficheStatus == EnumFicheStatus.Next)
            {
                item.SubItems[1].Text = "Aguardando...";
            }

            // Only limits from 1 to 999 are shown, so 0 and values of 1000 or more add no session
            // text. For example, 12 gives "12 sessões ".
            if (maxSessions < 1000 && maxSessions > 0)
                sessions += maxSessions.ToString(System.Globalization.CultureInfo.InvariantCulture) + " sessões ";

            Int32 daysVal = DataConvert.ToInt32(row["days"], 0);

            if (daysVal > 0)
            {
                try
                {
                    // Weeks are days divided by 7 and truncated: 45 days gives "6 semanas", 10
                    // days gives "1 semana" and 3 days gives "0 semana".
                    Int32 weekVal = (int)(daysVal / 7.0f);

                    daysString += string.Format("{0} semana{1}", weekVal, weekVal > 1 ? "s" : "");
                }
                catch { }

                if (ficheStatus != EnumFicheStatus.Next)
                {
                    DateTime date = DataConvert.ToDateTime(row["initial_date"]);

                    // The day count is capped at the days left until DateTime.MaxValue so that
                    // AddDays cannot overflow and throw ArgumentOutOfRangeException.
                    Int32 maxDays2 = DateTime.MaxValue.Subtract(date).Days;

                    daysVal = Math.Min(maxDays2, daysVal);

                    DateTime expired = date.AddDays(daysVal);

                    // For 30 days, the text becomes "4 semanas (até …)" with the initial date
                    // moved 30 days ahead.
                    daysString += string.Format(" (até {0:dd/MM/yyyy})", expired);
                }
            }

            string sufix = sessions.Trim();

            // " ou " is added only when both parts have text: session_max 12 with 30 days gives
            // "12 sessões ou 4 semanas (até …)", and with days 0 it gives just "12 sessões".
            if (sessions.Trim() != string.Empty && daysString.Trim() != string.Empty)
                sufix += " ou ";

            sufix += daysString;

            item.SubItems[2].Text = sufix;

            item.SubItems[4].Text = ficheStatus.GetDescription();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FicheSubTableControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Size = new System.Drawing.Size(602, 130);
            this.Name = "FicheSubTableControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
