/*
 * Edits one weekly time slot of a category: a start time, an end time and a day of the week.
 * LoadFields reads the CategorySchedule named by the row's ID into the three boxes. On confirm,
 * the fields are validated, and then the insert or update method runs through
 * PermissionManager.Evaluate according to InputRole. Each of those methods carries its own
 * PermissionRequired path.
 */
using System;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.DataObjects;
using static Caldazo.Academy.Lib.Util.Constants;
using System.Windows.Forms;
using Caldazo.Academy.Lib;
using TalnoZa;
using ControlsLib.Date;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using TalnoZa.Patterns;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    public partial class ScheduleConfigInputControl : InputControl
    {
        #region | Fields |

        /// <summary>
        /// Set only in LoadFields. UpdateCategorySchedule depends on it being loaded first.
        /// </summary>
        private CategorySchedule _categorySchedule;

        #endregion

        #region | Properties |

        /// <summary>
        /// Must be set by the caller before an insert, because it becomes the new schedule's
        /// CategoryId.
        /// </summary>
        public long CategoryId { get; set; }
        #endregion

        #region | Constructors |
        public ScheduleConfigInputControl()
        {
            InitializeComponent();
            FillDaysOfWeek();
        }
        #endregion

        #region | Methods |

        protected override void LoadFields()
        {
            base.LoadFields();

            _categorySchedule = new CategorySchedule(Convert.ToInt64(InputDataRow["ID"]));

            // Times are shown as hh:mm to match the 00:00 mask of both boxes.
            htbInitialTimetable.Text = DateTimeUtil.TimeSpanToString(_categorySchedule.InitialTimetable, @"hh\:mm");
            htbFinalTimetable.Text = DateTimeUtil.TimeSpanToString(_categorySchedule.FinalTimetable, @"hh\:mm");
            htbDayOfWeek.Text = DaysOfWeekConst.GetNameByValue(_categorySchedule.DayOfWeek);
        }

        private bool ValidateFields()
        {
            this.HideMessage();

            // The checks run in screen order and stop at the first empty field, so only one
            // message is shown at a time.
            if(this.ErrorOnTextEmpty(htbInitialTimetable, false, true, "É necessário preencher o campo Horário Inicial."))
                return false;

            if(this.ErrorOnTextEmpty(htbFinalTimetable, false, true, "É necessário preencher o campo Horário Final."))
                return false;

            if(this.ErrorOnTextEmpty(htbDayOfWeek, false, true, "É necessário preencher o campo Dia da Semana."))
                return false;

            return true;
        }

        protected override void OnConfirmClicked()
        {
            if(!ValidateFields())
                return;

            // Roles other than Edit and Insert fall through with no action.
            switch(this.InputRole)
            {
                case InputRoles.Edit:
                    SingletonPattern<PermissionManager>.Instance.Evaluate(() => UpdateCategorySchedule());
                    break;

                case InputRoles.Insert:
                    SingletonPattern<PermissionManager>.Instance.Evaluate(() => InsertCategorySchedule());
                    break;
            }
        }

        [PermissionRequired("Secretaria\\Regras de Horários\\Inserir")]
        public void InsertCategorySchedule()
        {
            var novoHorario = new CategorySchedule()
            {
                CategoryId = this.CategoryId,
                InitialTimetable = DateTimeUtil.ConvertToTimeSpan(htbInitialTimetable.Text),
                FinalTimetable = DateTimeUtil.ConvertToTimeSpan(htbFinalTimetable.Text),
                DayOfWeek = Convert.ToInt32(htbDayOfWeek.SelectedItem.Tag),
            };
            novoHorario.Insert();

            RefreshTable();
            // After an insert the fields are cleared and focus returns to the start time, ready
            // for the next slot. An update keeps its values and only refreshes its own row.
            ClearFields();
            HideMessage();
            htbInitialTimetable.Focus();
        }
        [PermissionRequired("Secretaria\\Regras de Horários\\Alterar")]
        public void UpdateCategorySchedule()
        {
            _categorySchedule.InitialTimetable = DateTimeUtil.ConvertToTimeSpan(htbInitialTimetable.Text);
            _categorySchedule.FinalTimetable = DateTimeUtil.ConvertToTimeSpan(htbFinalTimetable.Text);
            _categorySchedule.DayOfWeek = Convert.ToInt32(htbDayOfWeek.SelectedItem.Tag);

            _categorySchedule.Update();

            RefreshRow(InputDataRow);
            HideMessage();
            htbInitialTimetable.Focus();
        }

        private void FillDaysOfWeek()
        {
            foreach(var objDayOfWeek in DaysOfWeekConst.Values)
            {
                // Each item shows the day's name and keeps its value as the Tag, which insert and
                // update convert back to an int.
                htbDayOfWeek.Items.Add(new HyperTextItem(DaysOfWeekConst.GetNameByValue(objDayOfWeek),objDayOfWeek));
            }
        }

        private void ClearFields()
        {
            htbInitialTimetable.Clear();
            htbFinalTimetable.Clear();
            htbDayOfWeek.Clear();
        }
        #endregion
    }
}
