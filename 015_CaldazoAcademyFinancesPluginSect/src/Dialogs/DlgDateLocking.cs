/*
 * Manages enrollment-lock periods for one pupil-scheme link. ReloadAll rebuilds everything from
 * the database: the lock history list, the remaining and allowed lock days, the status text and
 * the lock button. The scheduling, releasing and removal actions each run through the permission
 * manager and call ReloadAll afterwards so the dialog matches stored data. Scheduling and
 * releasing also open the scheme details dialog once they finish.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TalnoZa;
using Patterns = TalnoZa.Patterns;
using TalnoZa.Extensions;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.Util;
using static Caldazo.Academy.Lib.Util.Constants;

namespace Caldazo.Academy.FinancesPlugin.Sections.Dialogs
{
    public partial class DlgDateLocking : Form
    {
        private long _relPupilSchemeId;
        private RelPupilScheme _relPupilScheme = null;
        /// <summary>
        /// Remaining lock days computed in ReloadAll and passed to the date-selection dialog as its
        /// limit.
        /// </summary>
        private int _availableDays;

        public DlgDateLocking(long relPupilSchemeId)
        {
            InitializeComponent();
            hdHeader.ControlBorderEx(Border3DSide.Bottom);

            dataListViewLockHistory.AddColumnField("INITIAL_DATE", "Data Inicial", "{0:dd/MM/yyyy}", 80, HorizontalAlignment.Left);
            dataListViewLockHistory.AddColumnField("FINAL_DATE", "Retorno", "{0:dd/MM/yyyy}", 80, HorizontalAlignment.Left);
            // The "Dias" and "Motivo" columns are both bound to lock_motive, but ItemFill replaces
            // their text with the day count and the motive description.
            dataListViewLockHistory.AddColumnField("lock_motive", "Dias", 50);
            dataListViewLockHistory.AddColumnField("lock_motive", "Motivo", 80);
            dataListViewLockHistory.AddColumnField("motive", "Descrição Motivo", 300);

            _relPupilSchemeId = relPupilSchemeId;

            menuStrip1.ControlBorderEx(Border3DSide.Top);

            ReloadAll();
        }

        private void ReloadAll()
        {
            // The scheme link is reread on every reload, so LockDate and Status always reflect the
            // latest changes.
            _relPupilScheme = new RelPupilScheme(_relPupilSchemeId);
            var pupilLockHistory = PupilLockHistory.SelectByRelPupilScheme(_relPupilSchemeId);
            dataListViewLockHistory.DataSource = pupilLockHistory;

            var scheme = new Scheme(_relPupilScheme.SchemeId);
            _availableDays = SchemeUtil.GetLockAvailableDays(_relPupilScheme, pupilLockHistory);

            // The allowed lock days start from the fidelity rule for the scheme's month period.
            // They are then lowered to the smallest value among products that appear both in the
            // scheme's items and in that fidelity's product list. Example: a fidelity value of 30
            // and matching product values of 20 and 45 give 20. With no matching products, 30
            // stands.
            var schemeFidelity = SchemeUtil.GetSchemeFidelity(scheme.MonthPeriod);
            var minimumLockDaysAvailable = schemeFidelity.LockDaysAvailable;

            var schemeItems = SchemeItem.GetFromScheme(scheme.Id);
            var schemeFidelityProducts = RelSchemeFidelityProduct.SelectAllBySchemeFidelityId(schemeFidelity.Id);
            var sfpLockDaysAvailable = schemeItems.Join(schemeFidelityProducts, si => si.ProductId, sfp => sfp.ProductId, (si, sfp) => sfp.LockDaysAvailable);

            foreach (var lockDaysAvailable in sfpLockDaysAvailable)
            {
                if (lockDaysAvailable < minimumLockDaysAvailable)
                {
                    minimumLockDaysAvailable = lockDaysAvailable;
                }
            }

            // Any count of 1 or less, including 0, uses the singular "dia".
            lbLockAvailableDays.Text = string.Format("O aluno ainda ainda possui {0} {1} disponíveis para trancamento. O Plano {4} permite {2} {3}",
                _availableDays, _availableDays > 1 ? "dias" : "dia", minimumLockDaysAvailable, minimumLockDaysAvailable > 1 ? "dias" : "dia", schemeFidelity.Description);

            btnLock.Text = (_relPupilScheme.LockDate == DateTime.MinValue ?
                "Efetuar novo trancamento" :
                (_relPupilScheme.Status == RelPupilSchemeStatus.Locked ?
                    "Destrancar plano agora" : "Cancelar trancamento agendado"));

            lbStatus.Text = "Status atual do plano: " + RelPupilSchemeStatusConst.GetNameByValue(_relPupilScheme.Status);

            btnLock.Text = "Destrancar plano agora";
            // The button is visible only while the plan is locked.
            btnLock.Visible = (_relPupilScheme.Status == RelPupilSchemeStatus.Locked);
        }

        private void btnLock_Click(object sender, EventArgs e)
        {
            Patterns.SingletonPattern<PermissionManager>.Instance.Evaluate(() => Locking());
        }

        [PermissionRequired(@"Secretaria\Alunos\Planos\Trancamento/Destrancamento")]
        public void Locking()
        {
            if (_relPupilScheme.LockDate == DateTime.MinValue)
            {
                InsertNewScheduleLock();
            }
            else if (MessageBox.Show(this, "Deseja destrancar antecipadamento o plano do aluno?", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                var employee = Employee.GetByPersonId(Patterns.SingletonPattern<LastAuthenticatedPerson>.Instance.PersonId);
                PupilUtil.ReleaseRelPupilScheme(_relPupilScheme.Id, DateTime.Now.Date, employee.Id);
                ReloadAll();
                ShowSchemeDetails(_relPupilScheme.Id);
            }
        }

        [PermissionRequired(@"Secretaria\Alunos\Planos\Trancamento/Destrancamento")]
        public void InsertNewScheduleLock()
        {
            var lngRelPupilSchemeId = _relPupilScheme.Id;

            using (var dateLocking = new DlgSelectDateLocking(lngRelPupilSchemeId, _availableDays))
            {
                if (dateLocking.ShowDialog() != DialogResult.OK) return;

                Action action = () =>
                               {
                                   if (dateLocking != null)
                                   {
                                       DateTime initialDate = dateLocking.InitialDate;
                                       DateTime finalDate = dateLocking.FinalDate;
                                       string motive = dateLocking.Motive;
                                       EnumLockMotive lockMotive = dateLocking.LockMotive;

                                       SchemeUtil.LockSchemePeriod(initialDate, finalDate, lngRelPupilSchemeId, motive, lockMotive, Employee.GetByPersonId(Patterns.SingletonPattern<LastAuthenticatedPerson>.Instance.PersonId).Id);
                                   }
                               };
                WaitThreadEx.Action(action);
                ReloadAll();
                ShowSchemeDetails(lngRelPupilSchemeId);
            }
        }

        private void ShowSchemeDetails(long lngRelPupilSchemeId)
        {
            using (var dialog = new DlgSchemeDetails { RelPupilSchemeId = lngRelPupilSchemeId })
                dialog.ShowDialog();
        }

        private void dataListViewLockHistory_ItemFill(object sender, TalnoZa.ListView.DataListViewArgs e)
        {
            // Days shown are the whole span between the two dates. A final date 14 days after the
            // initial one shows 14, and any time-of-day parts can make the value fractional.
            var lockPeridod = DataConvert.ToDateTime(e.Row["final_date"]) - DataConvert.ToDateTime(e.Row["initial_date"]);
            e.Item.SubItems[2].Text = lockPeridod.TotalDays.ToString();
            e.Item.SubItems[3].Text = ((EnumLockMotive)DataConvert.ToInt16(e.Row["lock_motive"], 0)).GetDescription();
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void tsmScheduleLock_Click(object sender, EventArgs e)
        {
            Patterns.SingletonPattern<PermissionManager>.Instance.Evaluate
                (() => InsertNewScheduleLock());
        }

        private void tsmRemoveSchedule_Click(object sender, EventArgs e)
        {
            // Only the first selected row is acted on. Nothing happens when no row is selected.
            if (dataListViewLockHistory.SelectedItems.Count > 0)
            {
                var row = dataListViewLockHistory.SelectedItems[0].Tag as DataRow;
                Patterns.SingletonPattern<PermissionManager>.Instance.Evaluate(() => RemoveScheduleLock(row));
            }
        }

        [PermissionRequired(@"Secretaria\Alunos\Planos\Trancamento/Destrancamento")]
        public void RemoveScheduleLock(DataRow row)
        {
            //Remove o agendamento de trancamento de plano
            var pupilLockHistory = new PupilLockHistory(DataConvert.ToInt64(row["id"]));
            pupilLockHistory.Delete();

            //Remove o trancamento do sistema
            PupilUtil.RemoveLockPeriod(_relPupilSchemeId, pupilLockHistory.InitialDate, pupilLockHistory.FinalDate, Patterns.SingletonPattern < LastAuthenticatedPerson >.Instance.EmployeeId);

            ReloadAll();
        }
    }
}
