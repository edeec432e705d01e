/*
 * Shows one training fiche as a list of its exercise rows, with the pupil's picture, goals,
 * activities and anamnesis answers beside it. Setting FicheId loads the fiche header through
 * SelectFicheById and then fills the grid through FillFicheTable, which runs the database reads on
 * a pool thread behind a modal wait dialog. Selection changes set the grouping button state and
 * swap in the edit control that matches the row's training type. Up/down moves and grouping write
 * through RelExerciseTraining, and the grid is then rearranged or refreshed. Closing sends a
 * timeline notification if a deletion flagged it, refreshes the owning section and clears
 * RelExerciseTraining's exercise-order cache.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Caldazo.Academy.BodyBuilderPlugin.Properties;
using Caldazo.Academy.BodyBuilderPlugin.Sections.Filters;
using Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Extensions;
using Caldazo.Academy.Lib.Print;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Util;
using TalnoZa.ListView;
namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Dialogs
{
	public class DlgSelfServiceFiche2 : TableForm
	{
		/// <summary>
		/// States of the grouping button, computed from the selection in UpdateGroupingButtonState;
		/// the GroupingButtonState setter maps each one to the button's enabled flag and caption.
		/// </summary>
		private enum GroupingButtonStates
		{
			Disabled,
			Group,
			Ungroup
		}

		/// <summary>
		/// Set from the fiche's pupil in SelectFicheById; the previous/next fiche handlers list
		/// this pupil's fiches, and the clone and new-fiche dialogs receive it.
		/// </summary>
		public long _lngPupilId;

		/// <summary>
		/// Current fiche id; zero or below means none, and FillFicheTable then returns without
		/// loading. UnselectFiche and a refresh that finds no fiche store -1.
		/// </summary>
		public long _lngFicheID;

		public long mlngFicheSelect;

		/// <summary>
		/// Set by ApplySync after a deletion and read in OnClosing to decide whether
		/// TimelinePersonSync is told the fiche changed.
		/// </summary>
		private bool _ficheNeedsSync;

		private GroupingButtonStates _groupingButtonState;

		private ToolStripButton _tsbButtonGrouping;

		private ToolStripButton _tsbButtonUp;

		private ToolStripButton _tsbButtonDown;

		/// <summary>
		/// Training returned by Fiche.GetNextTrainingId(-1) in SelectFicheById, passed to
		/// Fiche.SelectToGridView whenever the grid is filled.
		/// </summary>
		private long _currentTrainingId;

		private readonly FicheFilterControl _mobjFilter = new FicheFilterControl();

		private TrainingInputControl _traningInsertControl = new TrainingInputControl();

		private TrainingInputControl _traningEditControl = new TrainingInputControl();

		private TrainingInputControl _afterTraningInsertControl = new AfterTrainingInputControl();

		private TrainingInputControl _afterTraningEditControl = new AfterTrainingInputControl();

		private TrainingInputControl _beforeTraningInsertControl = new BeforeTrainingInputControl();

		private TrainingInputControl _beforeTraningEditControl = new BeforeTrainingInputControl();

		public string mstrFicheFullDate = string.Empty;

		private DlgWaitThread _dlgWaitThread = new DlgWaitThread();

		/// <summary>
		/// Holds one RelExerciseTraining per relation id for the dialog's lifetime, so repeated
		/// up/down moves act on the same instance.
		/// </summary>
		private readonly Dictionary<long, RelExerciseTraining> _relExerciseTrainingsCache = new Dictionary<long, RelExerciseTraining>();

		private string _pupilName = string.Empty;

		private IContainer components;

		private ImageList imageListIcon;

		private Panel pnlFicheData;

		private Label lbInterval;

		private Label lbExpirationDate;

		private Label lbInitialDate;

		private Panel panelPupilData;

		private Label lbTraining;

		private Label lbPupilData;

		protected PictureBox pbPicture;

		private Panel panel1;

		private Button btOK;

		private Label lblSession;


		/// <summary>
		/// Setting the id reloads everything: LoadFiche updates the header labels and input
		/// controls, then refills the grid.
		/// </summary>
		public long FicheId
		{
			get
			{
				return _lngFicheID;
			}
			set
			{
				_lngFicheID = value;
				LoadFiche();
			}
		}

		public ITableSection SectionOwner
		{
			get;
			set;
		}

		public DlgSelfServiceFiche2()
		{
			InitializeComponent();
			_traningInsertControl.SectionOwner = (_traningEditControl.SectionOwner = (_afterTraningEditControl.SectionOwner = (_afterTraningEditControl.SectionOwner = (_beforeTraningInsertControl.SectionOwner = (_beforeTraningEditControl.SectionOwner = this)))));
			base.dlvTable.SelectFirstRowOnFill = false;
			ToolStripButton printButton = new ToolStripButton("Imprimir", Resources.printer_16);
			_tsbButtonUp = new ToolStripButton(string.Empty, Resources.up_16);
			_tsbButtonDown = new ToolStripButton(string.Empty, Resources.down_16);
			_tsbButtonGrouping = new ToolStripButton("Agrupar");
			base.tlbToolbar.Visible = false;
			_tsbButtonUp.Click += OnButtonUpClick;
			_tsbButtonDown.Click += OnButtonDownClick;
			printButton.Click += OnButtonPrintClick;
			_tsbButtonGrouping.Click += OnButtonGroupingClick;
			// Filter text from this control reaches FillFicheTable through OnTableUpdateRequest.
			base.FilterControl = _mobjFilter;
			ConfigGridHeaders();
			// Only the three edit controls are switched to the Edit role here.
			_traningEditControl.InputRole = InputControl.InputRoles.Edit;
			_beforeTraningEditControl.InputRole = InputControl.InputRoles.Edit;
			_afterTraningEditControl.InputRole = InputControl.InputRoles.Edit;
			AdjustEditBounds(_traningEditControl);
			dlvTable.MultiSelect = true;
			dlvTable.ItemFill += dlvTable_ItemFill;
			// The grouping button must already exist at this point, because the
			// GroupingButtonState setter writes its Enabled and Text.
			GroupingButtonState = GroupingButtonStates.Disabled;
			// Move buttons start disabled; any selection change enables them again.
			_tsbButtonDown.Enabled = (_tsbButtonUp.Enabled = false);
			RefreshTable();
			LoadPhysicalAssessments();
		}

		private void LoadPhysicalAssessments()
		{
		}

		private void ConfigGridHeaders()
		{
			base.AddColumnField("TRAINING_NAME", "Treino", 50);
			base.AddColumnField("EXERCISE_ORDER", "Ordem", 50);
			base.AddColumnField("EXERCISE_NAME", "Exercicio", 200);
			base.AddColumnField("GROUP_NAME", "Grupo", 100);
			base.AddColumnField("EXERCISE_REPEAT", "Séries", 100);
			base.AddColumnField("EXERCISE_LOAD", "Cargas", 100);
			base.AddColumnField("EQUIPMENT_NAME", "Equipamento", 120);
			base.AddColumnField("OBSERVATIONS", "Observações", 250);
			SetImageIcon(this.imageListIcon);
		}

		/// <summary>
		/// Loads the whole fiche on each request, passing the filter text only when hasFilter is
		/// true.
		/// </summary>
		protected override void OnTableUpdateRequest(int offset, int length, bool hasFilter)
		{
			this.FillFicheTable(hasFilter, this._mobjFilter.FilterText);
		}

		/// <summary>
		/// Re-reads the edited row from the database, swaps it into the grid and hands the fresh
		/// row to all three edit controls, so whichever one is active shows the saved values.
		/// </summary>
		protected override void OnRowUpdateRequest(DataRow oldDataRow)
		{
			DataRow row = RelExerciseTraining.SelectRow(oldDataRow);
			base.UpdateRow(oldDataRow, row);
			this._traningEditControl.InputDataRow = row;
			this._beforeTraningEditControl.InputDataRow = row;
			this._afterTraningEditControl.InputDataRow = row;
		}

		/// <summary>
		/// Grouping and move buttons are recomputed from the whole multi-selection, while the edit
		/// control follows the single row passed in.
		/// </summary>
		protected override void OnRowSelectionChanged(DataRow dataRow)
		{
			IEnumerable<dynamic> selectedRowsDynamic = GetSelectedRowsDynamic();
			UpdateGroupingButtonState(selectedRowsDynamic);
			UpdateUpDownButtonStates(selectedRowsDynamic);
			UpdateInputControls(dataRow);
		}

		private void UpdateUpDownButtonStates(IEnumerable<dynamic> rows)
		{
			this._tsbButtonDown.Enabled = (this._tsbButtonUp.Enabled = true);
		}

		/// <summary>
		/// Examples: an empty selection gives 0 orders and stays Disabled; rows with orders 2 and 3
		/// in one training give Group; rows all at order 2 where one has a sub-order give Ungroup;
		/// rows from two trainings stay Disabled whatever their orders.
		/// </summary>
		private void UpdateGroupingButtonState(IEnumerable<dynamic> rows)
		{
			int orderCount = rows.Select((dynamic row) => row.exercise_order).Distinct().Count();
			int trainingCount = rows.Select((dynamic row) => row.training_id).Distinct().Count();
			bool noOrder = orderCount == 0;
			bool severalTrainings = trainingCount > 1;
			bool singleOrder = orderCount == 1;
			bool severalOrders = orderCount > 1;
			// Any selected row with a sub-order value lets a single-order selection be ungrouped.
			bool hasSubOrder = rows.Any((dynamic row) => !Convert.IsDBNull(row.exercise_sub_order));
			if (noOrder || severalTrainings)
			{
				GroupingButtonState = GroupingButtonStates.Disabled;
			}
			else if (singleOrder)
			{
				if (hasSubOrder)
				{
					GroupingButtonState = GroupingButtonStates.Ungroup;
					return;
				}
				GroupingButtonState = GroupingButtonStates.Disabled;
			}
			else if (severalOrders)
			{
				GroupingButtonState = GroupingButtonStates.Group;
			}
		}

		/// <summary>
		/// Picks the edit control by TRAINING_TYPE: Training and BeforeTraining have their own
		/// controls, and any other value falls to the after-training control. A null row clears the
		/// edit area.
		/// </summary>
		public void UpdateInputControls(DataRow dataRow)
		{
			if (dataRow != null)
			{
				if (Convert.ToInt16(dataRow["TRAINING_TYPE"]) == Constants.TraningType.Training)
				{
					base.EditControl = _traningEditControl;
				}
				else if (Convert.ToInt16(dataRow["TRAINING_TYPE"]) == Constants.TraningType.BeforeTraining)
				{
					base.EditControl = _beforeTraningEditControl;
				}
				else
				{
					base.EditControl = _afterTraningEditControl;
				}
				base.EditControl.InputDataRow = dataRow;
			}
			else
			{
				base.EditControl = null;
			}
		}

		/// <summary>
		/// Returns true only after the user confirms; the relation is deleted, the training's
		/// remaining exercises are renumbered before the grid reloads, and the fiche is flagged for
		/// the close-time sync. Declining or a null row returns false.
		/// </summary>
		protected override bool OnRowRemoved(DataRow dataRow)
		{
			if (dataRow != null && MessageBox.Show(this, string.Format("Você tem certeza que deseja excluir o exercício '{0}' do Treino do aluno?", dataRow["EXERCISE_NAME"]), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				RelExerciseTraining relExerciseTraining = new RelExerciseTraining(Convert.ToInt64(dataRow["ID"]));
				relExerciseTraining.Delete();
				// TrainingId is read from the instance loaded before Delete, so renumbering
				// targets the training the removed row belonged to.
				RelExerciseTraining.UpdateAllTrainingExerciseOrder(relExerciseTraining.TrainingId);
				RefreshTable();
				this._traningEditControl.ClearFields();
				this.ApplySync();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Setting the state also sets the button's enabled flag and caption; Disabled and Group
		/// share the merge caption, and an undefined value throws.
		/// </summary>
		private GroupingButtonStates GroupingButtonState
		{
			get
			{
				return _groupingButtonState;
			}
			set
			{
				_groupingButtonState = value;
				switch (_groupingButtonState)
				{
				case GroupingButtonStates.Disabled:
					_tsbButtonGrouping.Enabled = false;
					_tsbButtonGrouping.Text = "Mesclar Exercícios (bi,tri e superset)";
					break;
				case GroupingButtonStates.Group:
					_tsbButtonGrouping.Enabled = true;
					_tsbButtonGrouping.Text = "Mesclar Exercícios (bi,tri e superset)";
					break;
				case GroupingButtonStates.Ungroup:
					_tsbButtonGrouping.Enabled = true;
					_tsbButtonGrouping.Text = "Separar Execícios";
					break;
				default:
					throw new ArgumentOutOfRangeException();
				}
			}
		}

		/// <summary>
		/// ToArray fixes the sequence, so later changes to the list's selection do not change what
		/// callers enumerate.
		/// </summary>
		private IEnumerable<DataRow> GetSelectedRows()
		{
			IEnumerable<DataRow> source = from ListViewItem item in base.dlvTable.SelectedItems
			select (DataRow)item.Tag;
			return source.ToArray();
		}

		/// <summary>
		/// Rows are converted with ToDynamic so callers read columns as members such as
		/// exercise_order and training_id.
		/// </summary>
		private IEnumerable<dynamic> GetSelectedRowsDynamic()
		{
			return GetSelectedRows().Select((DataRow row) => row.ToDynamic()).ToArray();
		}

		private void LoadFiche()
		{
			SelectFicheById(_lngFicheID);
			RefreshAll();
		}

		/// <summary>
		/// Pushes the fiche id into all six input controls, then fills the header labels from the
		/// fiche and from the training returned by GetNextTrainingId(-1), which also becomes the
		/// training the grid loads.
		/// </summary>
		public void SelectFicheById(long lngFicheId)
		{
			this._traningInsertControl.FicheId = lngFicheId;
			this._traningEditControl.FicheId = lngFicheId;
			this._afterTraningInsertControl.FicheId = lngFicheId;
			this._afterTraningEditControl.FicheId = lngFicheId;
			this._beforeTraningInsertControl.FicheId = lngFicheId;
			this._beforeTraningEditControl.FicheId = lngFicheId;
			Fiche fiche = new Fiche(lngFicheId);
			long nextTrainingId = fiche.GetNextTrainingId(-1L);
			this._currentTrainingId = nextTrainingId;
			Training training = new Training(nextTrainingId);
			this.lbTraining.Text = "Treino :" + training.Name;
			this.lbInitialDate.Text = "Data de inicio: " + fiche.InitialDate.ToString("dd/MM/yyyy");
			// A date that prints the same as DateTime.MaxValue is shown as not informed.
			this.lbExpirationDate.Text = "Data de expiração: " + ((!(fiche.ExpirationDate.ToString("dd/MM/yyyy") != DateTime.MaxValue.ToString("dd/MM/yyyy"))) ? "Não informado" : fiche.ExpirationDate.ToString("dd/MM/yyyy"));
			this.lbInterval.Text = "Intervalo de descanso: " + fiche.Interval;
			object[] sessionTexts = new object[4]
			{
				"Sessões: ",
				fiche.SessionCount,
				"/",
				null
			};
			int sessionMax = fiche.SessionMax;
			object sessionMaxText;
			// A SessionMax of 1000 is shown as not informed; otherwise the number is shown, e.g. 4
			// sessions done of 12 gives "Sessões: 4/12".
			if (sessionMax.ToString() == "1000")
			{
				sessionMaxText = "Não informado";
			}
			else
			{
				sessionMax = fiche.SessionMax;
				sessionMaxText = sessionMax.ToString();
			}
			sessionTexts[3] = sessionMaxText;
			this.lblSession.Text = string.Concat(sessionTexts);
			// Only a pupil id above zero loads the pupil panel; otherwise the picture and fiche
			// data panel are hidden and the fiche name titles the window.
			if (fiche.PupilId.GetValueOrDefault() > 0L && fiche.PupilId.HasValue)
			{
				Pupil pupil = new Pupil(fiche.PupilId.Value);
				this.LoadPupil(pupil);
				this._lngPupilId = pupil.Id;
				this._pupilName = Person.GetFromPupilId(pupil.Id).Name;
				this.hdHeader.Title = "Ficha de Treinamento de  " + this._pupilName;
				this.Text = "Treino de " + Person.GetFromPupilId(pupil.Id).Name;
			}
			else
			{
				this.pbPicture.Visible = false;
				this.pnlFicheData.Visible = false;
				this.lbTraining.Text = string.Empty;
				this.lbPupilData.Text = string.Empty;
				this.hdHeader.Title = "Treinamento : " + fiche.Name;
				this.Text = "Treinamento : " + fiche.Name;
			}
		}

		/// <summary>
		/// Builds the side text in three sections, goals, activities and anamnesis question-answer
		/// pairs, one entry per line. The person's picture is resized to the box, or the avatar
		/// resource is used when none is stored.
		/// </summary>
		private void LoadPupil(Pupil pupil)
		{
			Person fromPupilId = Person.GetFromPupilId(pupil.Id);
			this.pbPicture.Image = ImageUtil.Resizer(PersonPicture.SelectByPerson(fromPupilId.Id).Picture ?? Resources.avatar, this.pbPicture.Width, this.pbPicture.Height);
			this.lbPupilData.Text = "Objetivos:\r\n";
			RelPupilGoal.SelectByPupil(pupil.Id).ForEach(delegate(RelPupilGoal relPupilGoal)
			{
				this.lbPupilData.Text += new Goal(relPupilGoal.GoalID).Name + "\r\n";
			});
			this.lbPupilData.Text += "\r\nAtividades:\r\n";
			RelPupilActivity.SelectByPupil(pupil.Id).ForEach(delegate(RelPupilActivity relPupilActivity)
			{
				this.lbPupilData.Text += new Activity(relPupilActivity.ActivityId).Name + "\r\n";
			});
			this.lbPupilData.Text += "\r\nAnamenese:\r\n";
			RelPupilIllnessAnswer.SelectByPupil(pupil.Id).ForEach(delegate(RelPupilIllnessAnswer relPupilIlnessAnswer)
			{
				IllnessAnswer illnessAnswer = new IllnessAnswer(relPupilIlnessAnswer.IllnessAnswerID);
				Illness illness = new Illness(illnessAnswer.IllnessID);
				this.lbPupilData.Text += illness.Question + " " + illnessAnswer.Answer + "\r\n";
			});
		}

		public void SelectDefaultFicheByID(long lngFicheID)
		{
		}

		public void RefreshAll()
		{
			this.FillFicheTable(false, "");
		}

		/// <summary>
		/// Runs the action on a pool thread while the modal wait dialog blocks this method on the
		/// UI thread; the worker's finally closes the dialog through Invoke, which lets ShowDialog
		/// return.
		/// </summary>
		private void Async(Action action)
		{
			Exception error = null;
			ThreadPool.QueueUserWorkItem(delegate
			{
				try
				{
					action();
				}
				catch (Exception ex)
				{
					// Kept and raised again on the UI thread once the wait dialog has closed.
					error = ex;
				}
				finally
				{
					Invoke(new EventHandler((object sender, EventArgs args) => _dlgWaitThread.Close()));
				}
			});
			this._dlgWaitThread.ShowDialog(this);
			if (error != null)
			{
				throw error;
			}
		}

		/// <summary>
		/// Loads the fiche's rows, fills the exercise-order cache for each relation id and reloads
		/// each input control's data, all inside Async, then fills the grid on the UI thread.
		/// </summary>
		private void FillFicheTable(bool hasFilter = false, string filterText = "")
		{
			if (_lngFicheID <= 0)
			{
				return;
			}
			DataSet ficheDataSet = null;
			TrainingInputControl[] inputControls = new TrainingInputControl[6]
			{
				_traningInsertControl,
				_traningEditControl,
				_afterTraningInsertControl,
				_afterTraningEditControl,
				_beforeTraningInsertControl,
				_beforeTraningEditControl
			};
			// Handles are created here on the UI thread before the worker calls LoadRequiredData
			// on these same controls.
			foreach (TrainingInputControl trainingInputControl in inputControls)
			{
				trainingInputControl.CreateControl();
				trainingInputControl.FicheId = _lngFicheID;
			}
			Async(delegate
			{
				ficheDataSet = Fiche.SelectToGridView(hasFilter ? filterText : string.Empty, _lngFicheID, _currentTrainingId);
				// Duplicate ids are removed so each relation's order cache is loaded once.
				long[] relationIds = ficheDataSet.Tables[0].Rows.Cast<DataRow>().Select((DataRow row) => row["id"].To<long>()).Distinct()
					.ToArray();
				foreach (long relationId in relationIds)
				{
					RelExerciseTraining.LoadExerciseOrderCache(relationId);
				}
				foreach (TrainingInputControl trainingInputControl2 in inputControls)
				{
					trainingInputControl2.LoadRequiredData(true);
				}
			});
			// Async returns only after the worker has finished, so ficheDataSet is set here; if
			// the worker threw, Async rethrows and this line is not reached.
			FillTable(ficheDataSet);
		}

		/// <summary>
		/// With -1 the refill returns before loading anything.
		/// </summary>
		public void UnselectFiche()
		{
			_lngFicheID = -1L;
			RefreshAll();
		}

		/// <summary>
		/// Colors a row by its training name: letters A to D and numbers 1 to 4 share the same four
		/// colors in order, "único" is blue, and any other name keeps the default color.
		/// </summary>
		protected override void OnItemFill(ListViewItem item, DataRow dataRow)
		{
			base.OnItemFill(item, dataRow);
			switch (dataRow["TRAINING_NAME"].ToString())
			{
			case "A":
				item.ForeColor = Color.Green;
				break;
			case "B":
				item.ForeColor = Color.Red;
				break;
			case "C":
				item.ForeColor = Color.Brown;
				break;
			case "D":
				item.ForeColor = Color.DarkOrange;
				break;
			case "único":
				item.ForeColor = Color.Blue;
				break;
			case "1":
				item.ForeColor = Color.Green;
				break;
			case "2":
				item.ForeColor = Color.Red;
				break;
			case "3":
				item.ForeColor = Color.Brown;
				break;
			case "4":
				item.ForeColor = Color.DarkOrange;
				break;
			}
		}

		/// <summary>
		/// Asks func to move the selected relation and return the ids of the relations whose
		/// positions changed. When any id comes back, the training's items are rearranged in the
		/// list without reloading, and the returned ids are then selected. The up button passes
		/// DescendOrder with direction 1, the down button AscendOrder with -1.
		/// </summary>
		private void MoveSelectedItem(Func<RelExerciseTraining, long[]> func, int direction)
		{
			if (func == null)
			{
				throw new ArgumentNullException("func");
			}
			DataRow dataRow = SelectedRow(direction < 0);
			// Nothing happens when SelectedRow returns no row.
			if (dataRow != null)
			{
				long id = dataRow["ID"].To<long>();
				long trainingId = dataRow["TRAINING_ID"].To<long>();
				RelExerciseTraining relExerciseTraining = GetRelExerciseTraining(id);
				long[] indexes = func(relExerciseTraining);
				if (indexes.Any())
				{
					ReorderTable(trainingId);
				}
				ListViewItem[] movedItems = (from item in base.dlvTable.Items.Cast<ListViewItem>()
				where indexes.Contains(((DataRow)item.Tag)["id"].To<long>())
				select item).ToArray();
				foreach (ListViewItem listViewItem in movedItems)
				{
					listViewItem.Selected = true;
				}
			}
		}

		/// <summary>
		/// Rearranges one training's list items into the order given by GetExerciseOrderInfos,
		/// starting at the training's first item index. Example: items A, B, C at indexes 4, 5, 6
		/// with infos ordered B, A, C give oldIndexes 5, 4, 6; after removal and insertion at 4, 5,
		/// 6, B and A get their new order and sub-order written and their text refreshed, while C
		/// is left as is.
		/// </summary>
		private void ReorderTable(long trainingId)
		{
			IEnumerable<ListViewItem> trainingItems = from item in base.dlvTable.Items.Cast<ListViewItem>()
			where ((DataRow)item.Tag)["TRAINING_ID"].Equals(trainingId)
			select item;
			int? firstIndex = (from item in trainingItems
			select (int?)item.Index).FirstOrDefault();
			// With no item of this training in the list there is nothing to rearrange.
			if (firstIndex.HasValue)
			{
				RelExerciseTraining.ExerciseOrderInfo[] exerciseOrderInfos = RelExerciseTraining.GetExerciseOrderInfos(trainingId);
				// Each info id must have an item in the list, since First throws when none
				// matches.
				int[] oldIndexes = (from orderInfo in exerciseOrderInfos
				select base.dlvTable.Items.Cast<ListViewItem>().First((ListViewItem item) => ((DataRow)item.Tag)["ID"].Equals(orderInfo.Id)).Index).ToArray();
				base.dlvTable.BeginUpdate();
				try
				{
					// Items are collected before any removal, because removing shifts the indexes
					// read above.
					ListViewItem[] orderedItems = (from orderIndex in oldIndexes
					select base.dlvTable.Items[orderIndex]).ToArray();
					foreach (ListViewItem item in orderedItems)
					{
						base.dlvTable.Items.Remove(item);
					}
					for (int j = 0; j < orderedItems.Length; j++)
					{
						ListViewItem listViewItem = orderedItems[j];
						base.dlvTable.Items.Insert(firstIndex.Value + j, listViewItem);
						// Only items whose position changed get their order columns rewritten.
						if (oldIndexes[j] != firstIndex + j)
						{
							DataRow dataRow = (DataRow)listViewItem.Tag;
							dataRow["exercise_order"] = exerciseOrderInfos[j].Order;
							dataRow["exercise_sub_order"] = (exerciseOrderInfos[j].SubOrder ?? ((object)DBNull.Value));
							UpdateItemOrderText(listViewItem, dataRow);
						}
					}
				}
				finally
				{
					base.dlvTable.EndUpdate();
				}
			}
		}

		/// <summary>
		/// Shows order and sub-order as "order.sub", e.g. 3 and 2 give "3.2"; a null or empty
		/// sub-order shows just "3".
		/// </summary>
		private void UpdateItemOrderText(ListViewItem item, DataRow row)
		{
			dynamic rowValues = row.ToDynamic();
			string subOrder = string.Empty;
			if (!Convert.IsDBNull(rowValues.exercise_sub_order))
			{
				subOrder = Convert.ToString(rowValues.exercise_sub_order);
			}
			if (!subOrder.IsEmpty())
			{
				item.SubItems[2].Text = string.Format("{0}.{1}", rowValues.exercise_order, subOrder);
			}
			else
			{
				item.SubItems[2].Text = string.Format("{0}", rowValues.exercise_order);
			}
		}

		/// <summary>
		/// The first request for an id constructs the relation; later requests return that same
		/// object.
		/// </summary>
		private RelExerciseTraining GetRelExerciseTraining(long id)
		{
			if (!_relExerciseTrainingsCache.ContainsKey(id))
			{
				RelExerciseTraining value = new RelExerciseTraining(id);
				_relExerciseTrainingsCache[id] = value;
			}
			return _relExerciseTrainingsCache[id];
		}

		/// <summary>
		/// Runs for each filled item so the order column also shows the sub-order.
		/// </summary>
		private void dlvTable_ItemFill(object sender, DataListViewArgs e)
		{
			UpdateItemOrderText(e.Item, e.Row);
		}

		/// <summary>
		/// Opens the clone dialog for the current pupil and reloads only when it returns OK; any
		/// exception while building or showing the dialog becomes a "select a pupil" message.
		/// </summary>
		private void OnButtonCloneFicheClick(object sender, EventArgs e)
		{
			try
			{
				long pupilId = _lngPupilId;
				using (DlgFastInputControlContainer dlgFastInputControlContainer = new DlgFastInputControlContainer())
				{
					dlgFastInputControlContainer.Text = "Clone uma novo Treino...";
					dlgFastInputControlContainer.Description = "Informe os dados pedidos abaixo.";
					CloneFicheInputControl innerControl = new CloneFicheInputControl(pupilId, false)
					{
						PupilId = pupilId
					};
					dlgFastInputControlContainer.InnerControl = innerControl;
					dlgFastInputControlContainer.ShowDialog(this);
					if (dlgFastInputControlContainer.DialogResult == DialogResult.OK)
					{
						RefreshTable();
						LoadFiche();
					}
				}
			}
			catch
			{
				MessageBox.Show("Selecione algum aluno.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// Unlike cloning, the grid and fiche are reloaded whatever the dialog result.
		/// </summary>
		private void OnButtonNewFicheClick(object sender, EventArgs e)
		{
			try
			{
				long pupilId = _lngPupilId;
				using (DlgFastInputControlContainer dlgFastInputControlContainer = new DlgFastInputControlContainer())
				{
					dlgFastInputControlContainer.Text = "Inserir um Novo Treino...";
					dlgFastInputControlContainer.Description = "Os campos em negrito são de preenchimento obrigatório.";
					FicheInputControl innerControl = new FicheInputControl
					{
						PupilId = pupilId
					};
					dlgFastInputControlContainer.InnerControl = innerControl;
					dlgFastInputControlContainer.ShowDialog(this);
					RefreshTable();
				}
				LoadFiche();
			}
			catch
			{
				MessageBox.Show("Selecione algum aluno.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// Re-reads the current fiche; when it is found, the insert, edit and filter areas are
		/// collapsed and the input controls get its id, otherwise the id becomes -1 so the refill
		/// loads nothing.
		/// </summary>
		private void OnButtonRefreshClick(object sender, EventArgs e)
		{
			long id = _lngFicheID;
			Fiche fiche = Fiche.GetFromFiche(id);
			if (fiche != null)
			{
				base.mhcEdit.Expanded = false;
				base.mhcInsert.Expanded = false;
				base.mhcFilter.Expanded = false;
				base.EditControl = null;
				_lngFicheID = fiche.Id;
				UpdateIputControls();
			}
			else
			{
				_lngFicheID = -1L;
			}
			RefreshAll();
		}

		/// <summary>
		/// Sends the ids of all selected rows to GroupExercises or UngroupExercises by the current
		/// state, refreshes, and reselects rows by list position. Only Group and Ungroup reach the
		/// calls; Disabled throws, and in that state the button is disabled.
		/// </summary>
		private void OnButtonGroupingClick(object sender, EventArgs e)
		{
			IEnumerable<dynamic> selectedRowsDynamic = GetSelectedRowsDynamic();
			if (selectedRowsDynamic.Any())
			{
				ListView.SelectedIndexCollection selectedIndices = base.dlvTable.SelectedIndices;
				int[] orders = (from int row in selectedRowsDynamic.Select((dynamic row) => Convert.ToInt32(row.id))
				select row).ToArray();
				switch (_groupingButtonState)
				{
				case GroupingButtonStates.Group:
					RelExerciseTraining.GroupExercises(orders);
					break;
				case GroupingButtonStates.Ungroup:
					RelExerciseTraining.UngroupExercises(orders);
					break;
				default:
					throw new ArgumentOutOfRangeException();
				}
				RefreshTable();
				int[] indexes = selectedIndices.Cast<int>().ToArray();
				foreach (int index in indexes)
				{
					base.dlvTable.Items[index].Selected = true;
				}
			}
		}

		/// <summary>
		/// Copies the current fiche id into all six input controls.
		/// </summary>
		private void UpdateIputControls()
		{
			this._afterTraningInsertControl.FicheId = (this._afterTraningEditControl.FicheId = (this._beforeTraningInsertControl.FicheId = (this._beforeTraningEditControl.FicheId = (this._traningInsertControl.FicheId = (this._traningEditControl.FicheId = this._lngFicheID)))));
		}

		private void htbPupil_SelectionChanged(object sender, EventArgs e)
		{
			LoadFiche();
		}

		/// <summary>
		/// Prints the trainings chosen in DlgSelectTrainning; the print-all option replaces that
		/// choice with every training of the fiche.
		/// </summary>
		private void OnButtonPrintClick(object sender, EventArgs e)
		{
			PrintFiche printFiche = new PrintFiche();
			using (DlgSelectTrainning dlgSelectTrainning = new DlgSelectTrainning(_lngFicheID))
			{
				if (dlgSelectTrainning.ShowDialog() == DialogResult.OK)
				{
					long[] trainingIds = dlgSelectTrainning.TrainningIds;
					if (dlgSelectTrainning.PrintAllTrains)
					{
						trainingIds = Training.GetFromFiche(_lngFicheID).Select((Training training) => training.Id).ToArray();
					}
					printFiche.Print(_lngFicheID, trainingIds);
				}
			}
		}

		/// <summary>
		/// A fiche selection change is handled as a refresh request.
		/// </summary>
		private void HtbFicheSelectionChanged(object sender, EventArgs e)
		{
			OnButtonRefreshClick(this, EventArgs.Empty);
		}

		private void OnButtonUpClick(object sender, EventArgs e)
		{
			MoveSelectedItem((RelExerciseTraining rel) => rel.DescendOrder(), 1);
		}

		private void OnButtonDownClick(object sender, EventArgs e)
		{
			MoveSelectedItem((RelExerciseTraining rel) => rel.AscendOrder(), -1);
		}

		private void OnButtonViewOtherClick(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Only sets the flag; the notification itself is sent from OnClosing.
		/// </summary>
		private void ApplySync()
		{
			this._ficheNeedsSync = true;
		}

		/// <summary>
		/// Draws an etched line along the panel's top edge.
		/// </summary>
		private void pnlFicheData_Paint(object sender, PaintEventArgs e)
		{
			ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, this.pnlFicheData.Width, this.pnlFicheData.Height), Border3DStyle.Etched, Border3DSide.Top);
		}

		/// <summary>
		/// Opens the fiche editor with the fiche's current row and the pupil name, then reloads the
		/// header and grid whatever the dialog result.
		/// </summary>
		private void lbChangeFiche_Click(object sender, EventArgs e)
		{
			using (DlgFastInputControlContainer dlgFastInputControlContainer = new DlgFastInputControlContainer())
			{
				dlgFastInputControlContainer.Text = "Alterar dados do Treino...";
				dlgFastInputControlContainer.Description = "Os campos em negrito são de preenchimento obrigatório.";
				FicheInputControl innerControl = new FicheInputControl
				{
					InputRole = InputControl.InputRoles.Edit,
					InputDataRow = Fiche.SelectRow(_lngFicheID),
					PupilName = _pupilName
				};
				dlgFastInputControlContainer.InnerControl = innerControl;
				dlgFastInputControlContainer.ShowDialog(this);
				LoadFiche();
				RefreshAll();
			}
		}

		/// <summary>
		/// Moves to the pupil's fiche with the next lower id. Example: ids 3, 7, 9 with 7 open
		/// selects 3; with 3 open the filtered list is empty and nothing changes.
		/// </summary>
		private void btnPrevFiche_Click_1(object sender, EventArgs e)
		{
			List<Fiche> list = Fiche.SelectByPupil(_lngPupilId).OrderBy((Fiche x) => x.Id).ToList();
			list = list.Where((Fiche x) => x.Id < _lngFicheID).ToList();
			if (list.Count > 0)
			{
				FicheId = list.Last().Id;
			}
		}

		/// <summary>
		/// Same as the previous-fiche handler toward higher ids: with 7 open it selects 9, with 9
		/// open nothing changes.
		/// </summary>
		private void btnNextFiche_Click(object sender, EventArgs e)
		{
			List<Fiche> list = Fiche.SelectByPupil(_lngPupilId).OrderBy((Fiche x) => x.Id).ToList();
			list = list.Where((Fiche x) => x.Id > _lngFicheID).ToList();
			if (list.Count > 0)
			{
				FicheId = list.First().Id;
			}
		}

		/// <summary>
		/// Draws etched lines along the panel's top and right edges.
		/// </summary>
		private void panelPupilData_Paint(object sender, PaintEventArgs e)
		{
			ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, this.panelPupilData.Width, this.panelPupilData.Height), Border3DStyle.Etched, Border3DSide.Top);
			ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, this.panelPupilData.Width, this.panelPupilData.Height), Border3DStyle.Etched, Border3DSide.Right);
		}

		/// <summary>
		/// Runs base handling first, then sends the fiche notification only if a deletion flagged
		/// it, refreshes the owning section when one was given, and clears the exercise-order cache
		/// that FillFicheTable filled.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);
			if (this._ficheNeedsSync)
			{
				TimelinePersonSync.NotifyFicheChangedByFicheId(FicheId);
			}
			if (SectionOwner != null)
			{
				SectionOwner.RefreshTable();
			}
			RelExerciseTraining.ClearExerciseOrderCache();
		}

		private void panel1_Paint(object sender, PaintEventArgs e)
		{
			ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, this.panel1.Width, this.panel1.Height), Border3DStyle.Etched, Border3DSide.Top);
		}

		/// <summary>
		/// The designer code also gives btOK DialogResult.OK.
		/// </summary>
		private void btOK_Click(object sender, EventArgs e)
		{
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: header texts, the fiche labels above the grid, the pupil panel docked
		/// left and the close button docked bottom. Each of the four fiche labels opens the fiche
		/// editor when clicked.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Caldazo.Academy.BodyBuilderPlugin.Sections.Dialogs.DlgSelfServiceFiche2));
			this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
			this.pnlFicheData = new System.Windows.Forms.Panel();
			this.lblSession = new System.Windows.Forms.Label();
			this.lbInterval = new System.Windows.Forms.Label();
			this.lbExpirationDate = new System.Windows.Forms.Label();
			this.lbInitialDate = new System.Windows.Forms.Label();
			this.panelPupilData = new System.Windows.Forms.Panel();
			this.pbPicture = new System.Windows.Forms.PictureBox();
			this.lbPupilData = new System.Windows.Forms.Label();
			this.lbTraining = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btOK = new System.Windows.Forms.Button();
			this.pnlInputsArea.SuspendLayout();
			this.panelTop.SuspendLayout();
			this.pnlUserArea.SuspendLayout();
			this.pnlFicheData.SuspendLayout();
			this.panelPupilData.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbPicture)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// hdHeader
			// 
			this.hdHeader.Description = "Nesta janela você pode visualizar e imprimir seus treinos.";
			this.hdHeader.Image = ((System.Drawing.Image)(resources.GetObject("hdHeader.Image")));
			this.hdHeader.Size = new System.Drawing.Size(982, 73);
			// 
			// mhcFilter
			// 
			this.mhcFilter.Location = new System.Drawing.Point(0, 79);
			this.mhcFilter.Size = new System.Drawing.Size(782, 21);
			this.mhcFilter.Visible = false;
			// 
			// mhcInsert
			// 
			this.mhcInsert.Caption = "Inserir Exercício...";
			this.mhcInsert.Location = new System.Drawing.Point(0, 39);
			this.mhcInsert.Size = new System.Drawing.Size(782, 20);
			this.mhcInsert.TabIndex = 0;
			this.mhcInsert.Visible = false;
			// 
			// mhcEdit
			// 
			this.mhcEdit.Location = new System.Drawing.Point(0, 59);
			this.mhcEdit.Size = new System.Drawing.Size(782, 20);
			this.mhcEdit.TabIndex = 1;
			this.mhcEdit.Visible = false;
			// 
			// pnlInputsArea
			// 
			this.pnlInputsArea.Size = new System.Drawing.Size(982, 73);
			// 
			// dlvTable
			// 
			this.dlvTable.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dlvTable.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.dlvTable.Location = new System.Drawing.Point(0, 126);
			this.dlvTable.Size = new System.Drawing.Size(782, 307);
			// 
			// panel2
			// 
			this.panel2.Location = new System.Drawing.Point(0, 100);
			this.panel2.Size = new System.Drawing.Size(782, 26);
			// 
			// panelTop
			// 
			this.panelTop.Size = new System.Drawing.Size(982, 74);
			// 
			// lnkPageControl
			// 
			this.lnkPageControl.Location = new System.Drawing.Point(0, 507);
			this.lnkPageControl.Size = new System.Drawing.Size(982, 42);
			this.lnkPageControl.Visible = false;
			// 
			// pnlUserArea
			// 
			this.pnlUserArea.Controls.Add(this.pnlFicheData);
			this.pnlUserArea.Location = new System.Drawing.Point(200, 74);
			this.pnlUserArea.Size = new System.Drawing.Size(782, 433);
			this.pnlUserArea.Controls.SetChildIndex(this.pnlFicheData, 0);
			this.pnlUserArea.Controls.SetChildIndex(this.mhcInsert, 0);
			this.pnlUserArea.Controls.SetChildIndex(this.mhcEdit, 0);
			this.pnlUserArea.Controls.SetChildIndex(this.mhcFilter, 0);
			this.pnlUserArea.Controls.SetChildIndex(this.panel2, 0);
			this.pnlUserArea.Controls.SetChildIndex(this.dlvTable, 0);
			// 
			// imageListIcon
			// 
			this.imageListIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream")));
			this.imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListIcon.Images.SetKeyName(0, "fiche-16.png");
			// 
			// pnlFicheData
			// 
			this.pnlFicheData.BackColor = System.Drawing.SystemColors.Control;
			this.pnlFicheData.Controls.Add(this.lblSession);
			this.pnlFicheData.Controls.Add(this.lbInterval);
			this.pnlFicheData.Controls.Add(this.lbExpirationDate);
			this.pnlFicheData.Controls.Add(this.lbInitialDate);
			this.pnlFicheData.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlFicheData.Location = new System.Drawing.Point(0, 0);
			this.pnlFicheData.Name = "pnlFicheData";
			this.pnlFicheData.Size = new System.Drawing.Size(782, 39);
			this.pnlFicheData.TabIndex = 0;
			this.pnlFicheData.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlFicheData_Paint);
			// 
			// lblSession
			// 
			this.lblSession.AutoSize = true;
			this.lblSession.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblSession.Location = new System.Drawing.Point(552, 13);
			this.lblSession.Name = "lblSession";
			this.lblSession.Size = new System.Drawing.Size(35, 13);
			this.lblSession.TabIndex = 10;
			this.lblSession.Text = "label4";
			this.lblSession.Click += new System.EventHandler(this.lbChangeFiche_Click);
			// 
			// lbInterval
			// 
			this.lbInterval.AutoSize = true;
			this.lbInterval.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lbInterval.Location = new System.Drawing.Point(347, 12);
			this.lbInterval.Name = "lbInterval";
			this.lbInterval.Size = new System.Drawing.Size(35, 13);
			this.lbInterval.TabIndex = 2;
			this.lbInterval.Text = "label4";
			this.lbInterval.Click += new System.EventHandler(this.lbChangeFiche_Click);
			// 
			// lbExpirationDate
			// 
			this.lbExpirationDate.AutoSize = true;
			this.lbExpirationDate.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lbExpirationDate.Location = new System.Drawing.Point(164, 12);
			this.lbExpirationDate.Name = "lbExpirationDate";
			this.lbExpirationDate.Size = new System.Drawing.Size(35, 13);
			this.lbExpirationDate.TabIndex = 1;
			this.lbExpirationDate.Text = "label3";
			this.lbExpirationDate.Click += new System.EventHandler(this.lbChangeFiche_Click);
			// 
			// lbInitialDate
			// 
			this.lbInitialDate.AutoSize = true;
			this.lbInitialDate.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lbInitialDate.Location = new System.Drawing.Point(7, 12);
			this.lbInitialDate.Name = "lbInitialDate";
			this.lbInitialDate.Size = new System.Drawing.Size(35, 13);
			this.lbInitialDate.TabIndex = 0;
			this.lbInitialDate.Text = "label2";
			this.lbInitialDate.Click += new System.EventHandler(this.lbChangeFiche_Click);
			// 
			// panelPupilData
			// 
			this.panelPupilData.AllowDrop = true;
			this.panelPupilData.BackColor = System.Drawing.Color.White;
			this.panelPupilData.Controls.Add(this.pbPicture);
			this.panelPupilData.Controls.Add(this.lbPupilData);
			this.panelPupilData.Controls.Add(this.lbTraining);
			this.panelPupilData.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelPupilData.Location = new System.Drawing.Point(0, 74);
			this.panelPupilData.Name = "panelPupilData";
			this.panelPupilData.Size = new System.Drawing.Size(200, 433);
			this.panelPupilData.TabIndex = 8;
			this.panelPupilData.Paint += new System.Windows.Forms.PaintEventHandler(this.panelPupilData_Paint);
			// 
			// pbPicture
			// 
			this.pbPicture.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pbPicture.Location = new System.Drawing.Point(15, 12);
			this.pbPicture.Name = "pbPicture";
			this.pbPicture.Size = new System.Drawing.Size(160, 120);
			this.pbPicture.TabIndex = 79;
			this.pbPicture.TabStop = false;
			// 
			// lbPupilData
			// 
			this.lbPupilData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lbPupilData.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lbPupilData.Location = new System.Drawing.Point(12, 175);
			this.lbPupilData.Name = "lbPupilData";
			this.lbPupilData.Size = new System.Drawing.Size(163, 132);
			this.lbPupilData.TabIndex = 1;
			this.lbPupilData.Text = "Dados";
			// 
			// lbTraining
			// 
			this.lbTraining.AutoSize = true;
			this.lbTraining.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lbTraining.Location = new System.Drawing.Point(12, 146);
			this.lbTraining.Name = "lbTraining";
			this.lbTraining.Size = new System.Drawing.Size(72, 18);
			this.lbTraining.TabIndex = 0;
			this.lbTraining.Text = "Idade: 38";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btOK);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 549);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(982, 44);
			this.panel1.TabIndex = 9;
			this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
			// 
			// btOK
			// 
			this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btOK.Location = new System.Drawing.Point(883, 9);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(75, 23);
			this.btOK.TabIndex = 0;
			this.btOK.Text = "Fechar";
			this.btOK.UseVisualStyleBackColor = true;
			this.btOK.Click += new System.EventHandler(this.btOK_Click);
			// 
			// DlgSelfServiceFiche
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(982, 593);
			this.Controls.Add(this.panelPupilData);
			this.Controls.Add(this.panel1);
			this.Name = "DlgSelfServiceFiche";
			this.Text = "Ficha de Treinamento";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Controls.SetChildIndex(this.panelTop, 0);
			this.Controls.SetChildIndex(this.panel1, 0);
			this.Controls.SetChildIndex(this.lnkPageControl, 0);
			this.Controls.SetChildIndex(this.panelPupilData, 0);
			this.Controls.SetChildIndex(this.pnlUserArea, 0);
			this.pnlInputsArea.ResumeLayout(false);
			this.panelTop.ResumeLayout(false);
			this.pnlUserArea.ResumeLayout(false);
			this.pnlFicheData.ResumeLayout(false);
			this.pnlFicheData.PerformLayout();
			this.panelPupilData.ResumeLayout(false);
			this.panelPupilData.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbPicture)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
