/*
 * Shows a pupil's access ticket: the person's picture, code, name and comments, the pupil's
 * classes, plans and medical-exam expiry dates. The constructor defines the columns of both
 * DataListViews after InitializeComponent has created them. LoadFields resolves the ticket to a
 * person and a pupil, then binds each list to a data set. Rows then pass through ItemFill handlers
 * wired in the designer: classes get a readable weekday, and plans get a status text and colour
 * from their due date, a lock note and a discount summary.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Inputs;
using TalnoZa.ListView;
using static Caldazo.Academy.Lib.Util.Constants;

using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.AccessControlPlugin.Sections.Inputs
{
    public partial class PupilAccessInputControl : InputControl
    {
        private AccessTicket _accessTicket;

        protected System.Windows.Forms.PictureBox pbPicture;
        private System.Windows.Forms.Label txtPupilName;
        private System.Windows.Forms.Label txtMessage;
        private System.Windows.Forms.Panel panel1;
        private TalnoZa.ListView.DataListView dlvPupilClasses;
        private System.Windows.Forms.Panel panel2;
        private TalnoZa.ListView.DataListView dlvPupilSchemes;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private Label label6;
        private Label label4;
        private Label lblExamination;

        public PupilAccessInputControl()
            : base()
        {
            InitializeComponent();

            // OnPupilClassesItemFill finds the weekday subitem by the key DAY_OF_WEEK, so the
            // field name here and that key must stay equal.
            AddPupilClassColumn("ROOM_NAME", "Local", 80);
            AddPupilClassColumn("NAME", "Atividade", 100);
            AddPupilClassColumn("LEVEL_NAME", "Nível", 80);
            AddPupilClassColumn("CODE_CORRECT", "Código", 30);
            AddPupilClassColumn("DAY_OF_WEEK", "Dia da Semana", 70);
            AddPupilClassColumn("HORARIO", "Horário", 50);

            // Scheme columns are addressed by position in OnPupilSchemesItemFill: 1 period, 4
            // discounts, 6 status, 7 notes. Inserting or reordering columns here shifts those
            // indexes.
            AddPupilSchemesColumn("DESCRIPTION", "Descrição", null, 150);
            // The text this format produces is replaced in OnPupilSchemesItemFill by
            // SchemeFidelity's description of the period.
            AddPupilSchemesColumn("MONTH_PERIOD", "Período", "{0:n} meses", 60);
            AddPupilSchemesColumn("INITIAL_DATE", "Início", "{0:dd/MM/yyyy}", 70);
            AddPupilSchemesColumn("PAY", "Vencimento", "{0:dd/MM/yyyy}", 70);
            AddPupilSchemesColumn("PAY", "Descontos", @"{0}", 100);
            AddPupilSchemesColumn("COST", "Valor", "{0:C}", 80);
            AddPupilSchemesColumn("STATUS", "Status", "{0}", 70);
            AddPupilSchemesColumn("LOCKED", "Observações", "{0}", 240);
        }

        protected override void LoadFields()
        {
            base.LoadFields();

            _accessTicket = new AccessTicket(Convert.ToInt64(InputDataRow["ID"]));

            // Both lookups use the ticket's PersonId: the Pupil supplies the id for classes, plans
            // and exams, and the Person supplies picture, code, name and comments.
            Pupil pupil = Pupil.GetByPersonId(_accessTicket.PersonId);
            Person person = new Person(_accessTicket.PersonId);

            pbPicture.Image = ImageUtil.Resizer(PersonPicture.SelectByPerson(person.Id).Picture ?? Properties.Resources.avatar, pbPicture.Width, pbPicture.Height, false);
            txtPupilName.Text = person.Code.ToString() + "   " + person.Name;
            txtMessage.Text= person.Comments;

            dlvPupilClasses.DataSource = PupilClass.SelectByPupilDataSet(pupil.Id, 1);
            dlvPupilSchemes.DataSource = RelPupilScheme.SelectToGridView(string.Empty, pupil.Id, -1001);

            // Reset before appending so that a repeated load does not add to the old list. Each
            // exam adds its expiry as dd/MM/yyyy plus three spaces, and a pupil with no exams
            // leaves the label empty.
            lblExamination.Text =   "";
            Caldazo.Academy.Lib.DataObjects.RelPupilExamination.SelectByPupil(pupil.Id)
               .ForEach(x => { lblExamination.Text += x.ExpirationDate.ToString("dd/MM/yyyy") + "   "; });
        }

        private void AddPupilClassColumn(string fieldName, string alias, int width)
        {
            dlvPupilClasses.AddColumnField(fieldName, alias, width);
        }

        private void AddPupilSchemesColumn(string fieldName, string alias, string format, int width)
        {
            // A null format becomes an empty string, as for the description column; every scheme
            // column is left-aligned.
            dlvPupilSchemes.AddColumnField(fieldName, alias, format ?? string.Empty, width, HorizontalAlignment.Left);
        }

        private bool ValidateFields()
        {
            HideMessage();

            return true;
        }

        protected override void OnConfirmClicked()
        {
            if (ValidateFields())
            {
                switch (InputRole)
                {
                    default:
                        break;
                }
            }
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            ClearFields();
            HideMessage();
        }

        private void ClearFields()
        {
        }

        private void OnPupilClassesItemFill(object sender, DataListViewArgs e)
        {
            // Replaces the raw DAY_OF_WEEK value with the name DaysOfWeekConst returns for it.
            e.Item.SubItems["DAY_OF_WEEK"].Text = DaysOfWeekConst.GetNameByValue(e.Row["DAY_OF_WEEK"]);

        }

        private void OnPupilSchemesItemFill(object sender, DataListViewArgs e)
        {
            ListViewItem item = e.Item;
            DataRow row = e.Row;

            // Cleared first so that only notes set further down for this row appear.
            item.SubItems[7].Text = string.Empty;

            // A null due date becomes DateTime.MinValue, so span is far negative and an enabled
            // plan shows as overdue.
            DateTime data = DataConvert.ToDateTime(row["pay"] == DBNull.Value ? DateTime.MinValue : row["PAY"]);
            // span.Days truncates toward zero: a due date 4.9 days ahead gives 4, and one half a
            // day past gives 0, which still counts as near rather than overdue.
            TimeSpan span = data.Subtract(DateTime.Now);

            // Statuses matching no case leave the row's colour and status text as bound.
            switch (DataConvert.ToInt32(row["status"], 0))
            {
                case RelPupilSchemeStatus.Enabled:
                    // For example, a due date 7 days out gives green "OK", 3 days out gives
                    // yellow, and 2 days past gives -2 and red.
                    if (span.Days >= 5)
                    {
                        item.BackColor = Color.FromArgb(215, 255, 215);//verde
                        item.SubItems[6].Text = "OK";
                    }
                    else if (span.Days < 5 && span.Days >= 0)
                    {
                        item.BackColor = Color.FromArgb(255, 255, 200);//amarelo
                        item.SubItems[6].Text = "Vcto Próximo";
                    }
                    else if (span.Days < 0)
                    {
                        item.BackColor = Color.FromArgb(255, 215, 215);//vermelho
                        item.SubItems[6].Text = "Vencido";
                    }

                    break;

                case RelPupilSchemeStatus.Locked:
                    if (DataConvert.ToInt32(row["STATUS"], 0) == RelPupilSchemeStatus.Locked)
                    {
                        item.SubItems[6].Text = "Trancado";
                        item.BackColor = Color.FromArgb(255, 215, 215);
                    }
                    break;

                case RelPupilSchemeStatus.Canceled:
                    item.SubItems[6].Text = "Cancelado";
                    item.BackColor = Color.FromArgb(200, 200, 200);
                    item.SubItems[7].Text = string.Format("Cancelado em {0}", DataConvert.ToDateTime(row["CANCEL_DATE"]).ToString("dd/MM/yyyy"));
                    break;
            }

            // Replaces the formatted month count with SchemeFidelity's description for that
            // period.
            item.SubItems[1].Text = SchemeFidelity.GetDescriptionByFidelityTime(DataConvert.ToDecimal(row["MONTH_PERIOD"], 0, int.MaxValue));

            // MinValue marks a date the row does not hold; the checks below treat it as not set.
            DateTime dtScheduledDate = DateTime.MinValue;
            DateTime dtScheduledRelease = DateTime.MinValue;

            if (row["LOCK_DATE"] != DBNull.Value)
            {
                dtScheduledDate = DataConvert.ToDateTime(row["LOCK_DATE"]);
            }

            if (row["RELEASE_DATE"] != DBNull.Value)
            {
                dtScheduledRelease = DataConvert.ToDateTime(row["RELEASE_DATE"]);
            }

            // The lock note runs after the status switch, so on a cancelled plan with a LOCK_DATE
            // it replaces the cancel note. Without RELEASE_DATE the release stays MinValue and a
            // lock already started is shown without an end date.
            if (dtScheduledDate != DateTime.MinValue)
            {
                // A lock counts as current when it started before now and either has no release or
                // releases later. A lock started yesterday that releases next week therefore shows
                // "Trancado de … até …".
                if ((dtScheduledDate < DateTime.Now) && (dtScheduledRelease == DateTime.MinValue || DateTime.Now < dtScheduledRelease))
                {
                    item.SubItems[7].Text = dtScheduledRelease == DateTime.MinValue
                        ? string.Format("Trancado desde {0}", dtScheduledDate.ToString("dd/MM/yyyy"))
                        : string.Format("Trancado de {0} até {1}", dtScheduledDate.ToString("dd/MM/yyyy"), dtScheduledRelease.ToString("dd/MM/yyyy"));
                }
                else
                {
                    // Covers a lock that starts after now and one whose release date has already
                    // passed.
                    item.SubItems[7].Text = string.Format("Agendado para trancar de {0} até {1}", dtScheduledDate.ToString("dd/MM/yyyy"), dtScheduledRelease.ToString("dd/MM/yyyy"));
                }
            }

            // Null discounts count as 0. For example, system 10 and extra 5 give "10%+5%=15%", and
            // when both are 0 the cell is left empty.
            decimal dSystemDiscount = DataConvert.ToDecimal(row["system_discount"] == DBNull.Value ? 0 : row["system_discount"], 0, int.MaxValue);
            decimal dExtraDiscount = DataConvert.ToDecimal(row["extra_discount"] == DBNull.Value ? 0 : row["extra_discount"], 0, int.MaxValue);

            if ((dExtraDiscount + dSystemDiscount) > 0)
            {
                item.SubItems[4].Text = String.Format("{0}%+{1}%={2}%", dSystemDiscount, dExtraDiscount, dSystemDiscount + dExtraDiscount);
            }
            else
            {
                item.SubItems[4].Text = String.Empty;
            }
        }
    }
}
