/*
 * Builds a form for inserting or editing one class record, made of activity, teacher, timetable,
 * room, level and class-type fields plus a complement control that holds day of week, vacancies,
 * commission, status and flags. LoadFields fills the controls from a row fetched by the ID in
 * InputDataRow. OnConfirmClicked runs ValidateFields, then, depending on InputRole, passes
 * InsertPupilClass or UpdatePupilClass to the permission manager. Both methods build a PupilClass
 * from the controls, save it and then refresh the commission cache for that class. BlockStatus
 * fixes the status choice and sets the flag that ClearFields checks.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Util;
using TalnoZa.KurupiText;
using Caldazo.Academy.Lib.Sections.Inputs;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.FinancesPlugin.Sections.Dialogs;
using TalnoZa.KurupiText.Data.TextBox;
using static Caldazo.Academy.Lib.Util.Constants;
using Caldazo.Academy.Lib.EnumsUtil;
using ControlsLib;


namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs
{
	public class PupilClassInputControl : InputControl
	{
		/// <summary>
		/// Set by BlockStatus; when true, ClearFields selects the disabled status again after
		/// clearing.
		/// </summary>
		public bool _allwaysDisable = false;
		/// <summary>
		/// Holds the ID of the last record saved by InsertPupilClass; edits do not change it.
		/// </summary>
		public long PupilClassId { get; set; }

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		private TalnoZa.KurupiText.KurupiTextBox htbCode;
		private TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox htbActivity;
		private System.Windows.Forms.Label label2;
		private TalnoZa.KurupiText.KurupiTextBox htbInitialTimetable;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private TalnoZa.KurupiText.KurupiTextBox htbFinalTimetable;
		private System.Windows.Forms.Label label6;
		private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox htbTeacher;
		private System.Windows.Forms.Label label7;
		private TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox htbRoom;
		private System.Windows.Forms.Label label8;
		private TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox htbLevel;
		private System.Windows.Forms.LinkLabel lnkClassLevel;
		private TalnoZa.KurupiText.KurupiTextBox htbTypeOfClass;
		protected System.Windows.Forms.Label label15;
		private Caldazo.Academy.Lib.Controls.PupilClassTypeComplement pupilClassTypeComplement1;

		public PupilClassInputControl()
		{
			InitializeComponent();
			// Runs after InitializeComponent because it fills the type box that
			// InitializeComponent creates.
			LoadTypeOfClass();
			// The text "Automático" is the placeholder that InsertPupilClass replaces with a
			// generated or reused code.
			htbCode.Text="Automático";
		}

		private void LoadTypeOfClass()
		{
			// Fills the box with the enum's items, then preselects NoEnrollment by its
			// description, matching the complement control's default type.
			this.htbTypeOfClass.FillWithEnum<EnumTypeOfClass>();
			this.htbTypeOfClass.SelectItemByText(EnumTypeOfClass.NoEnrollment.GetDescription());
		}

		/// <summary>
		/// Valida se a entrada de dados está válida.
		/// </summary>
		private bool ValidateFields()
		{
			// Checks run in a fixed order and stop at the first failure, so the user sees one
			// error message at a time.
			if (this.ErrorOnTextEmpty(htbActivity, false, true, "É necessário preencher o campo Atividade."))
				return false;

			if (this.ErrorOnTextEmpty(htbTeacher, false, true, "É necessário preencher o campo Professor."))
				return false;

			// The time boxes use the mask "00:00", and the text "  :" is treated as an unfilled
			// mask.
			if (htbInitialTimetable.Text.Equals("  :"))
			{
				ShowMessage(MessageTypes.Error, "É necessário preencher o campo Horário Inicial.");
				htbInitialTimetable.Focus();
				return false;
			}

			if (htbFinalTimetable.Text.Equals("  :"))
			{
				ShowMessage(MessageTypes.Error, "É necessário preencher o campo Horário Final.");
				htbFinalTimetable.Focus();
				return false;
			}

			if (this.ErrorOnTextEmpty(pupilClassTypeComplement1.htbDayOfWeek, false, true, "É necessário preencher o campo Dia da Semana."))
				return false;

			// A typed day that matches no list item passes the empty-text check but leaves
			// SelectedItem null, so this check catches it.
			if (pupilClassTypeComplement1.htbDayOfWeek.SelectedItem == null)
			{
				ShowMessage(MessageTypes.Error, "Dia da Semana Inválido!");
				pupilClassTypeComplement1.htbDayOfWeek.Focus();
				return false;
			}

			if (this.ErrorOnTextEmpty(htbLevel, false, true, "É necessário preencher um Nível de Turma."))
				return false;

			if (htbLevel.SelectedValue == null)
			{
				ShowMessage(MessageTypes.Error, "Nível de Turma Inválido!");
				return false;
			}

			if (htbTeacher.SelectedValue == null)
			{
				ShowMessage(MessageTypes.Error, "É necessário preencher o campo Professor.");
				return false;
			}

			if (this.ErrorOnTextEmpty(htbRoom, false, true, "É necessário preencher o campo Local."))
				return false;

			if (this.ErrorOnTextEmpty(pupilClassTypeComplement1.htbVacancies, false, true, "É necessário preencher o campo Vagas."))
				return false;

			try
			{
				// The converted value is discarded; the call only tests that the commission text
				// parses, and any exception counts as invalid input.
				DataConvert.ToDecimal(pupilClassTypeComplement1.htbCommission.Text);
			}
			catch (Exception ex)
			{
				ShowMessage(MessageTypes.Error, "O campo Comissão está preenchido de forma errada.");
				return false;
			}

			try
			{
				// Tests that the replacement vacancies text converts to an integer; a throw is
				// reported as a badly filled field.
				DataConvert.ToInt32(pupilClassTypeComplement1.htbReplacementVacancies.Text, 0);
			}
			catch (Exception ex)
			{
				ShowMessage(MessageTypes.Error, "O campo Vagas de Reposição está preenchido de forma errada.");
				return false;
			}

			return true;
		}

		/// <summary>
		/// Limpa os campos do InputControl para cancelar operação.
		/// </summary>
		private void ClearFields()
		{
			htbCode.Clear();
			htbTeacher.Clear();
			htbActivity.Clear();
			htbInitialTimetable.Clear();
			htbFinalTimetable.Clear();
			htbRoom.Clear();
			htbLevel.Clear();
			pupilClassTypeComplement1.htbVacancies.Clear();
			pupilClassTypeComplement1.htbOccupancy.Clear();
			pupilClassTypeComplement1.htbDayOfWeek.Clear();
			pupilClassTypeComplement1.htbCommission.Clear();
			pupilClassTypeComplement1.htbAdditionalMinutesTolerance.Clear();

			// Keeps a status fixed by BlockStatus in place after the other fields are cleared.
			if (_allwaysDisable)
			{
				pupilClassTypeComplement1.htbStatus.SelectItemByText(StatusConst.GetNameByValue(Status.Disable));
			}
		}

		/// <summary>
		/// Carrega os campos com as informações enviadas
		/// </summary>
		protected override void LoadFields()
		{
			// Reads the full record again by the ID of the row being edited instead of using the
			// row's own columns.
			DataObjectRow rowPupilClass = PupilClass.SelectPupilClassToControl(Convert.ToInt64(InputDataRow["ID"]));

			// Each nullable column maps to an empty box, or to a cleared lookup box when it is
			// DBNull.
			htbCode.Text = rowPupilClass["CODE"] != DBNull.Value ? Convert.ToString(rowPupilClass["CODE"]) : string.Empty;

			if (rowPupilClass["TEACHER_NAME"] == DBNull.Value)
			{
				htbTeacher.Clear();
			}
			else
			{
				// Lookup boxes get both the display name and the ID, so SelectedValue is set for
				// validation and for saving.
				htbTeacher.SetSelectedItem(rowPupilClass["TEACHER_NAME"].ToString(),
						Convert.ToInt64(rowPupilClass["TEACHER_EMPLOYEE_ID"]));
			}

			if (rowPupilClass["ACTIVITY_NAME"] == DBNull.Value)
			{
				htbActivity.Clear();
			}
			else
			{
				htbActivity.SetSelectedItem(rowPupilClass["ACTIVITY_NAME"].ToString(),
						Convert.ToInt64(rowPupilClass["ACTIVITY_ID"]));
			}

			if (rowPupilClass["LEVEL_NAME"] == DBNull.Value)
			{
				htbLevel.Clear();
			}
			else
			{
				htbLevel.SetSelectedItem(rowPupilClass["LEVEL_NAME"].ToString(),
						Convert.ToInt64(rowPupilClass["LEVEL_ID"]));
			}

			if (rowPupilClass["ROOM_NAME"] == DBNull.Value)
			{
				htbRoom.Clear();
			}
			else
			{
				htbRoom.SetSelectedItem(rowPupilClass["ROOM_NAME"].ToString(),
						Convert.ToInt64(rowPupilClass["ROOM_ID"]));
			}

			htbInitialTimetable.Text = rowPupilClass["INITIAL_TIMETABLE"] != DBNull.Value ? Convert.ToString(rowPupilClass["INITIAL_TIMETABLE"]) : string.Empty;
			htbFinalTimetable.Text = rowPupilClass["FINAL_TIMETABLE"] != DBNull.Value ? Convert.ToString(rowPupilClass["FINAL_TIMETABLE"]) : string.Empty;
			pupilClassTypeComplement1.htbVacancies.Text = rowPupilClass["VACANCIES"] != DBNull.Value ? Convert.ToString(rowPupilClass["VACANCIES"]) : string.Empty;
			
			// The stored day number is turned into its display name, and the item is then selected
			// by that text.
			pupilClassTypeComplement1.htbDayOfWeek.SelectItemByText(
				rowPupilClass["DAY_OF_WEEK"] != DBNull.Value ? DaysOfWeekConst.GetNameByValue(rowPupilClass["DAY_OF_WEEK"]) : string.Empty);
			
			pupilClassTypeComplement1.htbStatus.SelectItemByText(
				((EnumPupilClassStatus)rowPupilClass["status"]).GetDescription());
			// A null type of class converts to 0 before the cast to EnumTypeOfClass.
			htbTypeOfClass.SelectItemByText(((EnumTypeOfClass)DataConvert.ToInt32(rowPupilClass["TYPE_OF_CLASS"], 0)).GetDescription());

			pupilClassTypeComplement1.htbOccupancy.Text = rowPupilClass["OCCUPANCY"] != DBNull.Value ? Convert.ToString(rowPupilClass["OCCUPANCY"]) : string.Empty;
			// Commission shows "0" when null, which still passes the decimal check in
			// ValidateFields.
			pupilClassTypeComplement1.htbCommission.Text = rowPupilClass["COMMISSION"] != DBNull.Value ? Convert.ToString(rowPupilClass["COMMISSION"]) : "0";
			pupilClassTypeComplement1.htbReplacementVacancies.Text = rowPupilClass["REPLACEMENT_VACANCIES"] != DBNull.Value ? Convert.ToString(rowPupilClass["REPLACEMENT_VACANCIES"]) : string.Empty;
			// Minutes are written with the invariant culture, so the text has no culture-specific
			// formatting.
			pupilClassTypeComplement1.htbAdditionalMinutesTolerance.Text = rowPupilClass["ADDITIONAL_MINUTES_TOLERANCE"] == DBNull.Value ? "0" : Convert.ToInt32(rowPupilClass["ADDITIONAL_MINUTES_TOLERANCE"]).ToString(System.Globalization.CultureInfo.InvariantCulture);
			// Stored as a number: null or 0 leaves the box unchecked, and any other value checks
			// it.
			pupilClassTypeComplement1.chbExtraClassStatus.Checked = !(rowPupilClass["EXTRA_CLASS_STATUS"] == DBNull.Value || Convert.ToInt16(rowPupilClass["EXTRA_CLASS_STATUS"]) == 0);
			pupilClassTypeComplement1.chbAutomaticAbsences.Checked = !(rowPupilClass["AUTOMATIC_ABSENCES"] == DBNull.Value || Convert.ToInt16(rowPupilClass["AUTOMATIC_ABSENCES"]) == 0);
		}

		/// <summary>
		/// Executa ao confirmar dados do input.
		/// </summary>
		protected override void OnConfirmClicked()
		{
			// Nothing is saved and CanClose is left as it is when validation fails.
			if (!ValidateFields())
				return;

			// The save method runs through the permission manager; a false result is reported as a
			// cancelled action and keeps the form open. Roles other than Insert and Edit do
			// nothing.
			switch (this.InputRole)
			{
				case InputRoles.Insert:
					if (!SingletonPattern<Caldazo.Academy.Lib.AccessProfilePermissions.PermissionManager>.Instance.Evaluate(() => this.InsertPupilClass()))
					{
						ShowMessage(MessageTypes.Info, "Ação cancelada");
						CanClose = false;
						return;
					}
					ShowMessage(MessageTypes.Info, "Dados confirmados com sucesso!");
					CanClose = true;
					break;
				case InputRoles.Edit:
					if (!SingletonPattern<Caldazo.Academy.Lib.AccessProfilePermissions.PermissionManager>.Instance.Evaluate(() => this.UpdatePupilClass()))
					{
						ShowMessage(MessageTypes.Info, "Ação cancelada");
						CanClose = false;
						return;
					}
					ShowMessage(MessageTypes.Info, "Dados confirmados com sucesso!");
					CanClose = true;
					break;
			}
		}

		/// <summary>
		/// Atualiza turma 
		/// </summary>
		[PermissionRequired(@"Secretaria\Turmas\Alterar")]
		public void UpdatePupilClass()
		{
			//Verificar se o professor foi alterado antes de atualizar o registro
			VerifyChangeDataEmployeeCommission();
			// Runs after VerifyChangeDataEmployeeCommission, so the stored teacher is compared
			// with the selection before the record is overwritten.
			PupilClass pupilClass = new PupilClass(Convert.ToInt64(InputDataRow["ID"]));

			pupilClass.Code = htbCode.Text;
			pupilClass.ActivityId = Convert.ToInt64(htbActivity.SelectedValue);
			pupilClass.TeacherId = Convert.ToInt64(htbTeacher.SelectedValue);
			pupilClass.RoomId = Convert.ToInt64(htbRoom.SelectedValue);
			pupilClass.Vacancies = pupilClassTypeComplement1.Vacancies;
			// Joins the date of DateTime.MinValue with the masked time. For "08:30" this gives
			// "01/01/0001 08:30", which parses to 08:30 on 1 January of year 1, so day-first or
			// month-first cultures give the same date.
			pupilClass.InitialTimetable = Convert.ToDateTime(string.Format("{0:dd/MM/yyyy} {1}", DateTime.MinValue, htbInitialTimetable.Text));
			pupilClass.FinalTimetable = Convert.ToDateTime(string.Format("{0:dd/MM/yyyy} {1}", DateTime.MinValue, htbFinalTimetable.Text));
			pupilClass.LevelId = Convert.ToInt64(htbLevel.SelectedValue);
			pupilClass.DayOfWeek = pupilClassTypeComplement1.DayOfWeek;
			pupilClass.Commission = pupilClassTypeComplement1.Commission;
			pupilClass.ReplacementVacancies = pupilClassTypeComplement1.ReplacementVacancies;
			pupilClass.ExtraClassStatus = DataConvert.ToInt32(pupilClassTypeComplement1.ExtraClassesStatus, 0);
			pupilClass.AutomaticAbsences = DataConvert.ToInt32(pupilClassTypeComplement1.AutomaticAbscences, 0);
			pupilClass.AdditionalMinutesTolerance = DataConvert.ToInt32(pupilClassTypeComplement1.AdditionalMinutesTolerance, 0);
			pupilClass.Status = pupilClassTypeComplement1.Status;
			pupilClass.TypeOfClass = DataConvert.ToInt32(htbTypeOfClass.SelectedValue, 0);
			// After saving, the commission cache is refreshed every time, and the edited grid row
			// is reloaded from the database.
			pupilClass.Update();

			//Atualiza cache de comissões
			CommissionManager.UpdatePupilClass(pupilClass.Id, DateTime.Now);

			// Reloads the grid row being edited so the list shows the saved values.
			RefreshRow(InputDataRow);
			HideMessage();
		}

		/// <summary>
		/// Insere turma 
		/// </summary>
		[PermissionRequired(@"Secretaria\Turmas\Inserir")]
		public void InsertPupilClass()
		{
			// Unlike UpdatePupilClass, this reads most values straight from the complement's inner
			// controls. A new class starts with zero occupancy, and status defaults to Enable when
			// none is selected.
			PupilClass pupilClass = new PupilClass
			{
				Code = htbCode.Text,
				ActivityId = Convert.ToInt64(htbActivity.SelectedValue),
				TeacherId = Convert.ToInt64(htbTeacher.SelectedValue),
				RoomId = Convert.ToInt64(htbRoom.SelectedValue),
				Vacancies = pupilClassTypeComplement1.Vacancies,
				InitialTimetable = Convert.ToDateTime(string.Format("{0:dd/MM/yyyy} {1}", DateTime.MinValue, htbInitialTimetable.Text)),
				FinalTimetable = Convert.ToDateTime(string.Format("{0:dd/MM/yyyy} {1}", DateTime.MinValue, htbFinalTimetable.Text)),
				LevelId = Convert.ToInt64(htbLevel.SelectedValue),
				DayOfWeek = DataConvert.ToInt32(pupilClassTypeComplement1.htbDayOfWeek.SelectedItem.Tag, 0),
				Occupancy = 0,
				Commission = DataConvert.ToDecimal(pupilClassTypeComplement1.htbCommission.Text),
				ReplacementVacancies = DataConvert.ToInt32(pupilClassTypeComplement1.ReplacementVacancies, 0),
				ExtraClassStatus = pupilClassTypeComplement1.chbExtraClassStatus.Checked ? 1 : 0,
				AutomaticAbsences = pupilClassTypeComplement1.chbAutomaticAbsences.Checked ? 1 : 0,
				AdditionalMinutesTolerance = DataConvert.ToInt32(pupilClassTypeComplement1.htbAdditionalMinutesTolerance.Text, 0),
				Status = pupilClassTypeComplement1.htbStatus.SelectedItem == null ?
				   (short)Status.Enable : Convert.ToInt16(pupilClassTypeComplement1.htbStatus.SelectedItem.Tag),
				TypeOfClass = DataConvert.ToInt32(htbTypeOfClass.SelectedValue, 0)
			};

			// An empty code or the placeholder means the code must be derived. A code the user
			// typed is kept as entered.
			if (pupilClass.Code == string.Empty || pupilClass.Code == "Automático")
			{

				// Looks for existing classes with the same activity, times, teacher and level, so
				// a class on another day can share their code.
				var similars = PupilClass.SelectSimilars(pupilClass.ActivityId,
											pupilClass.InitialTimetable,
											pupilClass.FinalTimetable,
											pupilClass.TeacherId,
											pupilClass.LevelId);

				if (similars.Any())
				{
					int[] group = null;
					// Days 1, 3 and 5 form one group, and days 2 and 4 form another. For example,
					// a new class on day 3 takes the code of the first similar class on day 1, 3
					// or 5. Any other day, such as 6, has no group and always gets a new code.
					switch (pupilClass.DayOfWeek)
					{
						case 1:
						case 3:
						case 5:
							group = new int[] { 1, 3, 5 };
							break;
						case 2:
						case 4:
							group = new int[] { 2, 4 };
							break;
					}
					if (group != null)
					{
						var resul = similars.FirstOrDefault(item => group.Any(x => x == item.DayOfWeek));

						pupilClass.Code = resul != null ? resul.Code : CreateNewCode();
					}
					else
					{
						pupilClass.Code = CreateNewCode();
					}
				}
				else
				{
					pupilClass.Code = CreateNewCode();
				}
			}

			// Id is read only after Insert.
			pupilClass.Insert();
			PupilClassId = pupilClass.Id;

			//Adiciona ao cache de comissões
			CommissionManager.UpdatePupilClass(pupilClass.Id, DateTime.Now);

			// After saving, only the day of week is cleared, and the code goes back to the
			// placeholder. The other fields keep their values, so the same class can be entered
			// again for another day.
			RefreshTable();
			HideMessage();
			pupilClassTypeComplement1.htbDayOfWeek.Clear();
			pupilClassTypeComplement1.htbDayOfWeek.Focus();
			htbCode.Text = "Automático";
		}

		private string CreateNewCode()
		{
			return PupilClass.CreateNewCode();
		}

		/// <summary>
		/// Verificar comissão do professor. Caso ele seja alterado então atualiza a tabela de cache na Finances com os dados atualizados.
		/// </summary>
		private void VerifyChangeDataEmployeeCommission()
		{
			// Reads the first commission entry for the edited class and refreshes the cache only
			// when its employee differs from the selected teacher.
			var employee = EmployeeCommission.SelectFirstByPupilClass(Convert.ToInt64(this.InputDataRow["id"]));

			if (employee.EmployeeId != Convert.ToInt64(htbTeacher.SelectedValue)) //Se diferente, então atualizar cache
				CommissionManager.UpdatePupilClass(Convert.ToInt64(InputDataRow["id"]), DateTime.Now);
		}

		/// <summary>
		/// Executado ao cancelar operação.
		/// </summary>
		protected override void OnCancelClicked()
		{
			// Clears only the code box and always lets the form close.
			htbCode.Clear();
			CanClose = true;
		}

		/// <summary>
		/// Formata hora
		/// </summary>
		private void OnInitialTimetableValidating(object sender, CancelEventArgs e)
		{
			try
			{
				// Connected to the box's Validating event in InitializeComponent; if formatting
				// throws, the box is emptied.
				htbInitialTimetable.Text = string.Format("{0:HH:mm}", htbInitialTimetable.Text);
			}
			catch (Exception ex)
			{
				htbInitialTimetable.Text = "";
			}
		}

		/// <summary>
		/// Formata hora
		/// </summary>
		private void OnFinalTimetableValidating(object sender, CancelEventArgs e)
		{
			try
			{
				// Same handling as the initial time box, applied to the final time.
				htbFinalTimetable.Text = string.Format("{0:HH:mm}", htbFinalTimetable.Text);
			}
			catch (Exception ex)
			{
				htbFinalTimetable.Text = "";
			}
		}

		/// <summary>
		/// Abre janela de nivel
		/// </summary>
		private void OnClassLevelLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Closing the dialog with Cancel leaves the level box unchanged. Any other result
			// copies only the chosen description text into it.
			DlgClassLevel classLevel = new DlgClassLevel();

			if (classLevel.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel)
				return;

			var description = classLevel.Row["DESCRIPTION"].ToString();
			htbLevel.Text = description;
		}

		/// <summary>
		/// Selects the given status, disables the status box and sets the flag that ClearFields
		/// checks.
		/// </summary>
		internal void BlockStatus(EnumPupilClassStatus status)
		{
			this.pupilClassTypeComplement1.htbStatus.SelectItemByText(status.GetDescription());
			this.pupilClassTypeComplement1.htbStatus.Enabled = false;
			_allwaysDisable = true;
		}

		private void htbTypeOfClass_SelectionChanged(object sender, EventArgs e)
		{
			// A missing selection converts to 0 before the cast. The complement control receives
			// the new type each time the selection changes.
			EnumTypeOfClass typeOfClass = (EnumTypeOfClass)(int)DataConvert.ToInt64(this.htbTypeOfClass.SelectedValue, 0L);
			this.pupilClassTypeComplement1.TypeOfClass = typeOfClass;
		}

		private void PupilClassInputControl_Load(object sender, EventArgs e)
		{
			// Turns the activity pop-down on again when the control loads, on top of the designer
			// setting.
			this.htbActivity.ShowPopDown = true;
		}

		protected override void Dispose(bool disposing)
		{
			// Disposes the components container only on an explicit dispose and only when it
			// exists, then lets the base class release the rest.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and lays out the child controls inside the inherited panels. It also wires the
		/// time Validating handlers, the level link, the type selection handler and the Load
		/// handler.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.htbCode = new TalnoZa.KurupiText.KurupiTextBox();
			this.htbActivity = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.htbInitialTimetable = new TalnoZa.KurupiText.KurupiTextBox();
			this.htbFinalTimetable = new TalnoZa.KurupiText.KurupiTextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.htbTeacher = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
			this.htbRoom = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.htbLevel = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
			this.lnkClassLevel = new System.Windows.Forms.LinkLabel();
			this.htbTypeOfClass = new TalnoZa.KurupiText.KurupiTextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.pupilClassTypeComplement1 = new Caldazo.Academy.Lib.Controls.PupilClassTypeComplement();
			this.pnlUserArea.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.plnMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlUserArea
			// 
			this.pnlUserArea.Controls.Add(this.pupilClassTypeComplement1);
			this.pnlUserArea.Controls.Add(this.htbTypeOfClass);
			this.pnlUserArea.Controls.Add(this.label15);
			this.pnlUserArea.Controls.Add(this.lnkClassLevel);
			this.pnlUserArea.Controls.Add(this.htbLevel);
			this.pnlUserArea.Controls.Add(this.label8);
			this.pnlUserArea.Controls.Add(this.label7);
			this.pnlUserArea.Controls.Add(this.htbRoom);
			this.pnlUserArea.Controls.Add(this.htbTeacher);
			this.pnlUserArea.Controls.Add(this.label6);
			this.pnlUserArea.Controls.Add(this.label4);
			this.pnlUserArea.Controls.Add(this.htbFinalTimetable);
			this.pnlUserArea.Controls.Add(this.htbInitialTimetable);
			this.pnlUserArea.Controls.Add(this.label3);
			this.pnlUserArea.Controls.Add(this.label2);
			this.pnlUserArea.Controls.Add(this.label1);
			this.pnlUserArea.Controls.Add(this.htbActivity);
			this.pnlUserArea.Controls.Add(this.htbCode);
			this.pnlUserArea.Size = new System.Drawing.Size(665, 253);
			this.pnlUserArea.TabIndex = 0;
			// 
			// pnlButtons
			// 
			this.pnlButtons.Location = new System.Drawing.Point(0, 253);
			this.pnlButtons.Size = new System.Drawing.Size(665, 57);
			this.pnlButtons.TabIndex = 16;
			// 
			// btCancel
			// 
			this.btCancel.Location = new System.Drawing.Point(539, 3);
			// 
			// btConfirm
			// 
			this.btConfirm.Location = new System.Drawing.Point(433, 3);
			// 
			// msgCtrl
			// 
			this.msgCtrl.Location = new System.Drawing.Point(0, 282);
			this.msgCtrl.Size = new System.Drawing.Size(665, 28);
			this.msgCtrl.TabIndex = 1;
			// 
			// plnMain
			// 
			this.plnMain.Size = new System.Drawing.Size(665, 310);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(214, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 13);
			this.label1.TabIndex = 12;
			this.label1.Text = "Código";
			// 
			// htbCode
			// 
			this.htbCode.Blocked = false;
			this.htbCode.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Simple;
			this.htbCode.DontProcessValidating = false;
			this.htbCode.DontValidate = false;
			this.htbCode.EnableAsyncSearch = false;
			this.htbCode.InputType = KurupiTextBox.InputTypes.String;
			this.htbCode.IsDigits = false;
			this.htbCode.IsDropDown = false;
			this.htbCode.IsFloat = false;
			this.htbCode.Location = new System.Drawing.Point(217, 26);
			this.htbCode.MaxTextLength = 10;
			this.htbCode.Name = "htbCode";
			this.htbCode.PopupTimeout = 1000;
			this.htbCode.SelectedItem = null;
			this.htbCode.ShowPopDown = false;
			this.htbCode.ShowPopupOnEnter = true;
			this.htbCode.Size = new System.Drawing.Size(191, 20);
			this.htbCode.TabIndex = 1;
			this.htbCode.UseItemsAsHeader = false;
			// 
			// htbActivity
			// 
			this.htbActivity.Blocked = true;
			this.htbActivity.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Complex;
			this.htbActivity.DataFieldText = "NAME";
			this.htbActivity.DataFieldValue = "ID";
			this.htbActivity.DataTable = "ACTIVITY";
			this.htbActivity.DontProcessValidating = false;
			this.htbActivity.DontValidate = false;
			this.htbActivity.EnableAsyncSearch = false;
			this.htbActivity.InputType = KurupiTextBox.InputTypes.String;
			this.htbActivity.IsDigits = false;
			this.htbActivity.IsDropDown = true;
			this.htbActivity.IsFloat = false;
			this.htbActivity.Limit = 20;
			this.htbActivity.Location = new System.Drawing.Point(20, 26);
			this.htbActivity.MaxTextLength = int.MaxValue;
			this.htbActivity.Name = "htbActivity";
			this.htbActivity.PopupTimeout = 1000;
			this.htbActivity.SelectedItem = null;
			this.htbActivity.ShowPopDown = true;
			this.htbActivity.ShowPopupOnEnter = false;
			this.htbActivity.Size = new System.Drawing.Size(191, 20);
			this.htbActivity.TabIndex = 0;
			this.htbActivity.UseItemsAsHeader = false;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(17, 10);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(51, 13);
			this.label2.TabIndex = 13;
			this.label2.Text = "Atividade";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(17, 49);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(71, 13);
			this.label3.TabIndex = 15;
			this.label3.Text = "Horário Inicial";
			// 
			// htbInitialTimetable
			// 
			this.htbInitialTimetable.Blocked = false;
			this.htbInitialTimetable.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Simple;
			this.htbInitialTimetable.DontProcessValidating = false;
			this.htbInitialTimetable.DontValidate = false;
			this.htbInitialTimetable.EnableAsyncSearch = false;
			this.htbInitialTimetable.InputType = KurupiTextBox.InputTypes.String;
			this.htbInitialTimetable.IsDigits = false;
			this.htbInitialTimetable.IsDropDown = false;
			this.htbInitialTimetable.IsFloat = false;
			this.htbInitialTimetable.Location = new System.Drawing.Point(20, 65);
			this.htbInitialTimetable.Mask = "00:00";
			this.htbInitialTimetable.MaxTextLength = int.MaxValue;
			this.htbInitialTimetable.Name = "htbInitialTimetable";
			this.htbInitialTimetable.PopupTimeout = 1000;
			this.htbInitialTimetable.SelectedItem = null;
			this.htbInitialTimetable.ShowPopDown = false;
			this.htbInitialTimetable.ShowPopupOnEnter = true;
			this.htbInitialTimetable.Size = new System.Drawing.Size(92, 20);
			this.htbInitialTimetable.TabIndex = 3;
			this.htbInitialTimetable.UseItemsAsHeader = false;
			this.htbInitialTimetable.ValidatingType = typeof(System.DateTime);
			this.htbInitialTimetable.Validating += new System.ComponentModel.CancelEventHandler(this.OnInitialTimetableValidating);
			// 
			// htbFinalTimetable
			// 
			this.htbFinalTimetable.Blocked = false;
			this.htbFinalTimetable.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Simple;
			this.htbFinalTimetable.DontProcessValidating = false;
			this.htbFinalTimetable.DontValidate = false;
			this.htbFinalTimetable.EnableAsyncSearch = false;
			this.htbFinalTimetable.InputType = KurupiTextBox.InputTypes.String;
			this.htbFinalTimetable.IsDigits = false;
			this.htbFinalTimetable.IsDropDown = false;
			this.htbFinalTimetable.IsFloat = false;
			this.htbFinalTimetable.Location = new System.Drawing.Point(118, 65);
			this.htbFinalTimetable.Mask = "00:00";
			this.htbFinalTimetable.MaxTextLength = int.MaxValue;
			this.htbFinalTimetable.Name = "htbFinalTimetable";
			this.htbFinalTimetable.PopupTimeout = 1000;
			this.htbFinalTimetable.SelectedItem = null;
			this.htbFinalTimetable.ShowPopDown = false;
			this.htbFinalTimetable.ShowPopupOnEnter = true;
			this.htbFinalTimetable.Size = new System.Drawing.Size(93, 20);
			this.htbFinalTimetable.TabIndex = 4;
			this.htbFinalTimetable.UseItemsAsHeader = false;
			this.htbFinalTimetable.ValidatingType = typeof(System.DateTime);
			this.htbFinalTimetable.Validating += new System.ComponentModel.CancelEventHandler(this.OnFinalTimetableValidating);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(115, 49);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(66, 13);
			this.label4.TabIndex = 16;
			this.label4.Text = "Horário Final";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(411, 10);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(51, 13);
			this.label6.TabIndex = 14;
			this.label6.Text = "Professor";
			// 
			// htbTeacher
			// 
			this.htbTeacher.Blocked = false;
			this.htbTeacher.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Complex;
			this.htbTeacher.DataFieldOrderBy = "";
			this.htbTeacher.DataFieldText = "per.NAME";
			this.htbTeacher.DataFieldValue = "e.ID";
			this.htbTeacher.DontProcessValidating = false;
			this.htbTeacher.DontValidate = false;
			this.htbTeacher.EnableAsyncSearch = false;
			this.htbTeacher.InputType = KurupiTextBox.InputTypes.String;
			this.htbTeacher.IsDigits = false;
			this.htbTeacher.IsDropDown = false;
			this.htbTeacher.IsFloat = false;
			this.htbTeacher.Limit = 20;
			this.htbTeacher.Location = new System.Drawing.Point(414, 26);
			this.htbTeacher.MaxTextLength = int.MaxValue;
			this.htbTeacher.Name = "htbTeacher";
			this.htbTeacher.PopupTimeout = 1000;
			this.htbTeacher.QuerySQL = "SELECT e.*, per.* FROM EMPLOYEE e INNER JOIN OFFICE off ON (e.OFFICE_ID=off.ID AND off.ID=1) INNER JOIN PERSON per ON (per.ID=e.PERSON_ID)";
			this.htbTeacher.SelectedItem = null;
			this.htbTeacher.ShowPopDown = true;
			this.htbTeacher.ShowPopupOnEnter = true;
			this.htbTeacher.Size = new System.Drawing.Size(225, 20);
			this.htbTeacher.TabIndex = 2;
			this.htbTeacher.UseItemsAsHeader = false;
			// 
			// htbRoom
			// 
			this.htbRoom.Blocked = false;
			this.htbRoom.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Complex;
			this.htbRoom.DataFieldText = "DESCRIPTION";
			this.htbRoom.DataFieldValue = "ID";
			this.htbRoom.DataTable = "ROOM";
			this.htbRoom.DontProcessValidating = false;
			this.htbRoom.DontValidate = false;
			this.htbRoom.EnableAsyncSearch = false;
			this.htbRoom.InputType = KurupiTextBox.InputTypes.String;
			this.htbRoom.IsDigits = false;
			this.htbRoom.IsDropDown = true;
			this.htbRoom.IsFloat = false;
			this.htbRoom.Limit = 20;
			this.htbRoom.Location = new System.Drawing.Point(217, 65);
			this.htbRoom.MaxTextLength = int.MaxValue;
			this.htbRoom.Name = "htbRoom";
			this.htbRoom.PopupTimeout = 1000;
			this.htbRoom.SelectedItem = null;
			this.htbRoom.ShowPopDown = true;
			this.htbRoom.ShowPopupOnEnter = true;
			this.htbRoom.Size = new System.Drawing.Size(191, 20);
			this.htbRoom.TabIndex = 5;
			this.htbRoom.UseItemsAsHeader = false;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(214, 49);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(33, 13);
			this.label7.TabIndex = 20;
			this.label7.Text = "Local";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(411, 49);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(33, 13);
			this.label8.TabIndex = 18;
			this.label8.Text = "Nível";
			// 
			// htbLevel
			// 
			this.htbLevel.Blocked = false;
			this.htbLevel.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Complex;
			this.htbLevel.DataFieldText = "DESCRIPTION";
			this.htbLevel.DataFieldValue = "ID";
			this.htbLevel.DataTable = "CLASS_LEVEL";
			this.htbLevel.DontProcessValidating = false;
			this.htbLevel.DontValidate = false;
			this.htbLevel.EnableAsyncSearch = false;
			this.htbLevel.InputType = KurupiTextBox.InputTypes.String;
			this.htbLevel.IsDigits = false;
			this.htbLevel.IsDropDown = true;
			this.htbLevel.IsFloat = false;
			this.htbLevel.Limit = 20;
			this.htbLevel.Location = new System.Drawing.Point(414, 65);
			this.htbLevel.MaxTextLength = int.MaxValue;
			this.htbLevel.Name = "htbLevel";
			this.htbLevel.PopupTimeout = 1000;
			this.htbLevel.SelectedItem = null;
			this.htbLevel.ShowPopDown = true;
			this.htbLevel.ShowPopupOnEnter = true;
			this.htbLevel.Size = new System.Drawing.Size(225, 20);
			this.htbLevel.TabIndex = 6;
			this.htbLevel.UseItemsAsHeader = false;
			// 
			// lnkClassLevel
			// 
			this.lnkClassLevel.AutoSize = true;
			this.lnkClassLevel.Location = new System.Drawing.Point(519, 49);
			this.lnkClassLevel.Name = "lnkClassLevel";
			this.lnkClassLevel.Size = new System.Drawing.Size(120, 13);
			this.lnkClassLevel.TabIndex = 19;
			this.lnkClassLevel.TabStop = true;
			this.lnkClassLevel.Text = "Não encontrou o nível?";
			this.lnkClassLevel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnClassLevelLinkClicked);
			// 
			// htbTypeOfClass
			// 
			this.htbTypeOfClass.Blocked = true;
			this.htbTypeOfClass.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Simple;
			this.htbTypeOfClass.DontProcessValidating = false;
			this.htbTypeOfClass.DontValidate = false;
			this.htbTypeOfClass.EnableAsyncSearch = false;
			this.htbTypeOfClass.InputType = KurupiTextBox.InputTypes.String;
			this.htbTypeOfClass.IsDigits = false;
			this.htbTypeOfClass.IsDropDown = true;
			this.htbTypeOfClass.IsFloat = false;
			this.htbTypeOfClass.Location = new System.Drawing.Point(20, 102);
			this.htbTypeOfClass.MaxTextLength = int.MaxValue;
			this.htbTypeOfClass.Name = "htbTypeOfClass";
			this.htbTypeOfClass.PopupTimeout = 1000;
			this.htbTypeOfClass.SelectedItem = null;
			this.htbTypeOfClass.ShowPopDown = true;
			this.htbTypeOfClass.ShowPopupOnEnter = false;
			this.htbTypeOfClass.Size = new System.Drawing.Size(619, 20);
			this.htbTypeOfClass.TabIndex = 110;
			this.htbTypeOfClass.UseItemsAsHeader = false;
			this.htbTypeOfClass.SelectionChanged += new System.EventHandler(this.htbTypeOfClass_SelectionChanged);
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(19, 86);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(82, 13);
			this.label15.TabIndex = 111;
			this.label15.Text = "Tipo da Turma :";
			// 
			// pupilClassTypeComplement1
			// 
			this.pupilClassTypeComplement1.Location = new System.Drawing.Point(20, 128);
			this.pupilClassTypeComplement1.Name = "pupilClassTypeComplement1";
			this.pupilClassTypeComplement1.Size = new System.Drawing.Size(631, 99);
			this.pupilClassTypeComplement1.TabIndex = 112;
			this.pupilClassTypeComplement1.TypeOfClass = EnumTypeOfClass.NoEnrollment;
			// 
			// PupilClassInputControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "PupilClassInputControl";
			this.ShowCancel = true;
			this.Size = new System.Drawing.Size(665, 310);
			this.Load += new System.EventHandler(this.PupilClassInputControl_Load);
			this.pnlUserArea.ResumeLayout(false);
			this.pnlUserArea.PerformLayout();
			this.pnlButtons.ResumeLayout(false);
			this.plnMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}

	}
}
