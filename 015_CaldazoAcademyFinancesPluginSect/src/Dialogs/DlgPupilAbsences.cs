/*
 * Runs a dialog for recording pupil absences for one class on one date, filled either by hand
 * (date, activity and teacher narrow the class list, and choosing a class loads its pupils) or by
 * scanning barcodes. Scanned text is read as a base-62 number: a class code carries the class id,
 * day of year and two-digit year, and a pupil code carries the pupil id. A small state machine in
 * DoBarcodeDecision requires a class code before pupil codes, and each accepted pupil code toggles
 * that pupil's check box. Confirming inserts one absence per checked pupil at the class start
 * time, then resets the form and may keep it open for another class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.FinancesPlugin.Sections.Dialogs
{
    public partial class DlgPupilAbsences : Form
    {
        /// <summary>
        /// Barcode workflow stage; the zero-valued first member is what _currentState starts at and
        /// what both reset paths return to.
        /// </summary>
        public enum PupilAbsencesStates
        {
            WaitingForPupilClass = 0,
            WaitingForPupilOrClass,
            WaitingForPupil
        }

        /// <summary>
        /// Digit alphabet for base 62: a character's index here is its digit value, so '0'–'9' are
        /// 0–9, 'A'–'Z' are 10–35 and 'a'–'z' are 36–61.
        /// </summary>
        private const string Digits = @"0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";

        private PupilAbsencesStates _currentState;
        /// <summary>
        /// Zero in _activityId or _teacherId means no filter in UpdatePupilClassInfoQuery.
        /// </summary>
        private long _activityId;
        private long _teacherId;
        private long _pupilClassId;
        private DateTime _date;
        /// <summary>
        /// Read by OnFormClosing: while true, any attempt to close the form is cancelled.
        /// </summary>
        private bool _launchAnotherPupilClassAbsences;

        // --------------------------------------------------------------------
        #region Constructor

        public DlgPupilAbsences()
        {
            InitializeComponent();

            // Only column of the pupil list; SelectPupil finds rows by comparing item text with
            // the person's name.
            AddColumn("NAME", "Nome", 450);
        }

        #endregion

        // --------------------------------------------------------------------
        #region Paint Events

        private void OnPnlDataPaint(object sender, PaintEventArgs e)
        {
            // Shared by pnlData and pnlButtons, so the sender is used instead of a fixed panel to
            // size the etched top line.
            Panel panel = (Panel)sender;
            ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, panel.Width, panel.Height), Border3DStyle.Etched, Border3DSide.Top);
        }

        #endregion

        // --------------------------------------------------------------------
        #region Load / Selection Changed Events

        private void OnLoad(object sender, EventArgs e)
        {
            dtpDate.Value = DateTime.Today;
        }

        /// <summary>
        /// Activity, teacher and date changes only rebuild the class query; the pupil list reloads
        /// only when a class is picked.
        /// </summary>
        private void OnActivitySelectionChanged(object sender, EventArgs e)
        {
            _activityId = Convert.ToInt64(htbActivity.SelectedValue);
            UpdatePupilClassInfoQuery();
        }

        private void OnTeacherSelectionChanged(object sender, EventArgs e)
        {
            _teacherId = Convert.ToInt64(htbTeacher.SelectedValue);
            UpdatePupilClassInfoQuery();
        }

        private void OnDateValueChanged(object sender, EventArgs e)
        {
            _date = dtpDate.Value;
            UpdatePupilClassInfoQuery();
        }

        private void OnPupilClassSelectionChanged(object sender, EventArgs e)
        {
            _pupilClassId = Convert.ToInt64(htbPupilClass.SelectedValue);
            RefreshTable();
        }

        #endregion

        // --------------------------------------------------------------------
        #region Privates

        private void RefreshTable()
        {
            dlvPupils.DataSource = Pupil.GetPupilsByClass(_pupilClassId);
        }

        /// <summary>
        /// Builds the class lookup query from the current filters, each non-zero filter ending in
        /// "AND " so the DAY_OF_WEEK clause always closes the WHERE. Example: activity 3, no
        /// teacher, a Monday date gives "... WHERE ACTIVITY_ID=3 AND DAY_OF_WEEK=1", since
        /// DayOfWeek counts Sunday as 0.
        /// </summary>
        private void UpdatePupilClassInfoQuery()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("SELECT * FROM VW_PUPIL_CLASS_INFO WHERE ");
            if (_activityId != 0)
            {
                sb.Append(string.Format("ACTIVITY_ID={0} AND ", _activityId));
            }
            if (_teacherId != 0)
            {
                sb.Append(string.Format("TEACHER_ID={0} AND ", _teacherId));
            }
            sb.Append(string.Format("DAY_OF_WEEK={0}", Convert.ToInt32(_date.DayOfWeek)));
            
            htbPupilClass.QuerySQL = sb.ToString();
        }

        private void AddColumn(string fieldName, string alias, int width, string format = null)
        {
            if (format == null)
            {
                dlvPupils.AddColumnField(fieldName, alias, width);
            }
            else
            {
                dlvPupils.AddColumnField(fieldName, alias, format, width, HorizontalAlignment.Left);                
            }
        }

        private void OnUseBarcodeReaderCheckedChanged(object sender, EventArgs e)
        {
            // While the reader is on, the manual filters are locked so class, date and pupils come
            // only from scanned codes.
            dtpDate.Enabled = !chbUseBarcodeReader.Checked;
            htbActivity.Enabled = !chbUseBarcodeReader.Checked;
            htbPupilClass.Enabled = !chbUseBarcodeReader.Checked;
            htbTeacher.Enabled = !chbUseBarcodeReader.Checked;

            textBox.Select();
        }

        // --------------------------------------------------------------------
        #region Barcode

        private void OnUseBarcodeReaderKeyUp(object sender, KeyEventArgs e)
        {
            // Wired to KeyUp of both the check box and textBox; a scan is handled only on Enter
            // with text present, and the text is cleared afterwards so the next scan starts empty.
            if (e.KeyCode != Keys.Enter || textBox.Text == string.Empty)
            {
                return;
            }

            DoBarcodeDecision();

            textBox.Clear();
        }

        private void OnTextBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r' && e.KeyChar != '\n')
            {
                return;
            }

            // Marking the Enter character handled keeps it from being processed further by the
            // text box, so only the KeyUp handler reacts to the end of a scan.
            e.Handled = true;
        }

        private void DoBarcodeDecision()
        {
            switch (_currentState)
            {
                // A valid class code fills the filters and moves on; anything else is refused
                // until a class has been scanned.
                case PupilAbsencesStates.WaitingForPupilClass:
                    if (IsValidPupilClass(textBox.Text))
                    {
                        _currentState = PupilAbsencesStates.WaitingForPupilOrClass;
                        FillInputFields();
                    }
                    else
                    {
                        MessageBox.Show(
                            "É necessário primeiro utilizar o leitor de código de " +
                            "barras na coluna correspondente à turma.", "Atenção",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    break;
                case PupilAbsencesStates.WaitingForPupilOrClass:
                    // Class codes are tried first here, so a new class code refills the fields and
                    // keeps this state; otherwise a pupil code of the current class toggles that
                    // pupil and moves on.
                    if (IsValidPupilClass(textBox.Text))
                    {
                        FillInputFields();
                    }
                    else
                    {
                        Dictionary<string, long> barCodeInfo;
                        if (IsValidPupil(textBox.Text, out barCodeInfo))
                        {
                            SelectPupil(barCodeInfo);
                            _currentState = PupilAbsencesStates.WaitingForPupil;
                        }
                    }
                    break;
                case PupilAbsencesStates.WaitingForPupil:
                    Dictionary<string, long> barCodeInfo2;
                    // IsValidPupilClass overwrites _pupilClassId and _date whenever a code
                    // decodes, even when it then returns false, so the confirmed class and date
                    // are saved here and restored below.
                    long currentPupilClassId = _pupilClassId;
                    DateTime currentDate = _date;
                    if (IsValidPupil(textBox.Text, out barCodeInfo2))
                    {
                        SelectPupil(barCodeInfo2);
                    }
                    else if (IsValidPupilClass(textBox.Text))
                    {
                        MessageBox.Show("É necessário primeiro confirmar a turma em que " +
                            "você está lançando as faltas.", "Atenção",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    // Restored after every outcome, including a class code that only triggered the
                    // warning.
                    _pupilClassId = currentPupilClassId;
                    _date = currentDate;
                    break;
            }
        }

        /// <summary>
        /// Looks the pupil's person name up and toggles the first list item whose text matches it;
        /// LINQ First throws if no item matches.
        /// </summary>
        private void SelectPupil(IDictionary<string, long> barCodeInfo)
        {
            long pupilId = barCodeInfo["PUPIL_ID"];
            Person person = Person.GetFromPupilId(pupilId);

            ListViewItem item = dlvPupils.Items.Find(
                "", true).First(x => x.Text == person.Name);

            item.Checked = !item.Checked;
        }

        /// <summary>
        /// Returns true only when the code decodes and the pupil belongs to _pupilClassId; any
        /// exception while decoding or checking becomes false.
        /// </summary>
        private bool IsValidPupil(string rawBarCode, out Dictionary<string, long> barCodeInfo)
        {
            barCodeInfo = null;
            try
            {
                barCodeInfo = GetPupilInfoFromBarcode(rawBarCode);
                long pupilId = barCodeInfo["PUPIL_ID"];
                return RelPupilClass.HaveRelation(pupilId, _pupilClassId);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Decodes a pupil code: the base-62 value is the pupil id, and padding to six digits does
        /// not change the parsed number.
        /// </summary>
        private Dictionary<string, long> GetPupilInfoFromBarcode(string rawBarCode)
        {
            Dictionary<string, long> barCodeInfo = new Dictionary<string, long>();

            string barCode = ConvertFrom62ToDecimal(rawBarCode);

            string completeBarCode = barCode.PadLeft(6, '0');
            
            barCodeInfo.Add("PUPIL_ID", Convert.ToInt64(completeBarCode));

            return barCodeInfo;
        }

        /// <summary>
        /// Decodes a class code and stores its date and class id in the fields as side effects,
        /// then accepts it only when the class meets on that date's weekday. The date is January 1
        /// of 2000 plus the year part, moved forward by day minus 1; day part 45 lands 44 days
        /// after January 1.
        /// </summary>
        private bool IsValidPupilClass(string rawBarCode)
        {
            bool retorno;
            try
            {
                Dictionary<string, long> barCodeInfo = GetPupilClassInfoFromBarcode(rawBarCode);

                _date = new DateTime((int)(2000 + barCodeInfo["YEAR"]), 1, 1).AddDays(barCodeInfo["DAY"] - 1);
                _pupilClassId = barCodeInfo["PUPIL_CLASS_ID"];

                PupilClass pupilClass = new PupilClass(_pupilClassId);

                retorno = pupilClass.DayOfWeek == Convert.ToInt32(_date.DayOfWeek);
            }
            catch (Exception)
            {
                retorno = false;
            }
            return retorno;
        }

        private void FillInputFields()
        {
            PupilClass pupilClass = new PupilClass(_pupilClassId);
            Activity activity = new Activity(pupilClass.ActivityId);
            Employee teacher = new Employee(pupilClass.TeacherId);
            Person person = new Person(teacher.PersonId);
            ViewPupilClassInfo viewInfo = ViewPupilClassInfo.GetFromParameters(activity.Id,
                teacher.Id, Convert.ToInt32(_date.DayOfWeek),
                pupilClass.InitialTimetable, pupilClass.FinalTimetable);

            _activityId = activity.Id;
            _teacherId = teacher.Id;
            dtpDate.Value = _date;

            UpdatePupilClassInfoQuery();
            htbActivity.SelectedItem = new TalnoZa.HyperTextItem(activity.Name, activity.Id.ToString(CultureInfo.InvariantCulture));
            htbTeacher.SelectedItem = new TalnoZa.HyperTextItem(person.Name, teacher.Id.ToString(CultureInfo.InvariantCulture));
            htbPupilClass.SelectedItem = new TalnoZa.HyperTextItem(viewInfo.Info, viewInfo.Id.ToString(CultureInfo.InvariantCulture)); 
        }

        /// <summary>
        /// Splits the decimal form of the code, padded to 11 digits, into id (first six), day (next
        /// three) and year (last two). Example: "00012304524" gives id 123, day 45, year 24. Days
        /// outside 0–366, years outside 0–99 or a non-positive id throw, which the caller turns
        /// into false.
        /// </summary>
        private Dictionary<string, long> GetPupilClassInfoFromBarcode(string barCode)
        {
            Dictionary<string, long> barCodeInfo = new Dictionary<string, long>();

            barCode = ConvertFrom62ToDecimal(barCode);

            string completeBarCode = barCode.PadLeft(11, '0');

            string idPart = completeBarCode.Substring(0, 6);
            string dayPart = completeBarCode.Substring(completeBarCode.Length - 5, 3);
            string yearPart = completeBarCode.Substring(completeBarCode.Length - 2);

            long day = Convert.ToInt64(dayPart);
            long year = Convert.ToInt64(yearPart);
            long id = Convert.ToInt64(idPart);

            if (day < 0 || day > 366 || year < 0 || year > 99 || id <= 0)
            {
                throw new InvalidOperationException();
            }

            barCodeInfo.Add("DAY", day);
            barCodeInfo.Add("YEAR", year);
            barCodeInfo.Add("PUPIL_CLASS_ID", id);
            
            return barCodeInfo;
        }

        /// <summary>
        /// Sums each character's alphabet index times 62 to the power of its position from the
        /// right. Example: "1A" is 1×62 + 10 = 72. A character outside Digits has index -1.
        /// </summary>
        private string ConvertFrom62ToDecimal(string number)
        {
            ulong sum = 0;

            new List<double>(number.Select((t, i) => Digits.IndexOf(number[number.Length - 1 - i])
                   * Math.Pow(62, i)))
               .ForEach(x => sum += (ulong)x);
            
            return sum.ToString(CultureInfo.InvariantCulture);
        }

        #endregion

        /// <summary>
        /// The second question is asked whether or not the first was accepted, and its answer
        /// decides whether OnFormClosing keeps the form open.
        /// </summary>
        private void OnConfirmClick(object sender, EventArgs e)
        {
            if (MessageBox.Show(@"Deseja confirmar falta para os alunos selecionados da turma?", "Atenção",
                   MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                LaunchPupilClassAbsences();
            }
            _launchAnotherPupilClassAbsences = (MessageBox.Show(@"Deseja lançar faltas para alguma outra turma?",
                "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);

            ResetFields();
        }

        /// <summary>
        /// Returns the workflow to its first stage and, in reader mode, puts focus back on textBox
        /// for the next class code.
        /// </summary>
        private void ResetFields()
        {
            htbActivity.Clear();
            htbPupilClass.Clear();
            htbTeacher.Clear();
            dlvPupils.Clear();
            if (chbUseBarcodeReader.Checked)
            {
                textBox.Focus();
            }
            _currentState = PupilAbsencesStates.WaitingForPupilClass;
        }

        /// <summary>
        /// Creates one absence per checked row, reading the row's ID column as a person id and
        /// mapping it to the pupil. The absence time adds the class start hour and minute to _date,
        /// e.g. a 14:30 start gives _date plus 14 hours and 30 minutes.
        /// </summary>
        private void LaunchPupilClassAbsences()
        {
            PupilClass pupilClass = new PupilClass(_pupilClassId);

            foreach (PupilAbsence pupilAbsence in dlvPupils.Items.Cast<ListViewItem>().Where(
                itemChecked => itemChecked.Checked).Select(
                itemChecked => new PupilAbsence
                {
                    PupilClassId = _pupilClassId,
                    PupilId = Pupil.GetByPersonId(Convert.ToInt64(((DataRow)itemChecked.Tag)["ID"])).Id,
                    AbsenceDate = _date.AddHours(pupilClass.InitialTimetable.Hour).AddMinutes(
                        pupilClass.InitialTimetable.Minute)
                }))
            {
                pupilAbsence.Insert();
            }
        }

        /// <summary>
        /// Confirm and Limpar carry DialogResult.Cancel, which asks a form shown with ShowDialog to
        /// close; this cancellation is what keeps it open after them.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = _launchAnotherPupilClassAbsences;
        }

        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting a row toggles its check box, so a click can both select and mark the
            // pupil.
            if (dlvPupils.SelectedIndices.Count == 0)
            {
                return;
            }

            dlvPupils.Items[dlvPupils.SelectedIndices[0]].Checked = !dlvPupils.Items[dlvPupils.SelectedIndices[0]].Checked;
        }

        private void OnDlvPupilsMouseClick(object sender, MouseEventArgs e)
        {
            // Moves focus back to textBox after clicks on the list, so the next scan is typed
            // there and not into the list.
            textBox.Select();
            textBox.Focus();
        }

        private void OnBrnCloseClick(object sender, EventArgs e)
        {
            Dispose();
        }

        private void OnResetButtonClick(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja realmente limpar o processo de lançamento de faltas para essa turma?", "Atenção",
                   MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            // Set so the DialogResult.Cancel of this button does not close the form.
            _launchAnotherPupilClassAbsences = true;
            _currentState = PupilAbsencesStates.WaitingForPupilClass;

            ResetFields();
        }
    }

        #endregion
}
