#region Using
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Caldazo.Academy.Lib.DataObjects;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Entities.EntityQueries.Extensions;
#endregion

namespace Caldazo.Academy.Lib.Util
{
	public partial class PupilUtil
	{
		#region internal methods

		internal static void EnrollPupilWithoutClass(long pupilId, long activityId, long teacherEmployeeId)
		{
			// SchemeItemId is 0 when the pupil has no scheme item for the activity. The first item
			// is used when there are several.
			List<SchemeItem> item = SchemeItem.SelectWhere(pupilId, activityId);

			EnrolledHistory ehFirst = new EnrolledHistory
			{
				PupilClassId = 0,
				PupilId = pupilId,
				Status = Constants.EnrollStatus.Enroll,
				EventDate = DateTime.Now,
				EmployeeId = Employee.GetByPersonId(TalnoZa.Patterns.SingletonPattern<Singleton.LastAuthenticatedPerson>.Instance.PersonId).Id,
				ActivityId = activityId,
				TeacherEmployeeId = teacherEmployeeId,
				SchemeItemId = item.Count > 0 ? item[0].Id : 0
			};

			ehFirst.Insert();
		}

		public static void AdjustEnrollsHistory()
		{
			//ADICIONA musculação para os registros que estão sem nenhuma atividade			
			var activity = Activity.GetByName("Musculação");

			// Both the null form and the zero form of a record without class or activity get the
			// default activity.
			String sql = "update  enrolled_history eh set activity_id = ? \r\n" +
						"                            where (pupil_class_id is null  and  activity_id is null) or\r\n" +
						"                                (pupil_class_id = 0  and  activity_id = 0)\r\n" +
						"                                ";

			DataObjectRow.ExecuteNonQuery(sql, new object[] { activity.Id });

			sql = " delete from rel_pupil_class rpc2 where \r\n\r\n" +
					"                                rpc2.id in (\r\n" +
					"                                 select min(RPC.ID) from rel_pupil_class rpc\r\n" +
					"                                group by rpc.PUPIL_CLASS_ID,\r\n" +
					"                                rpc.PUPIL_ID\r\n" +
					"                                having count(RPC.ID) > 1 )";

			String sqlSelect = "   select min(RPC.ID) from rel_pupil_class rpc\r\n" +
					"                                    group by rpc.PUPIL_CLASS_ID,\r\n" +
					"                                    rpc.PUPIL_ID\r\n" +
					"                                    having count(RPC.ID) > 1 ";

			// Each pass deletes only the lowest id of every duplicated class and pupil pair, so
			// the loop repeats until none is left. For ids 5, 7 and 9 of one pair, the first pass
			// removes 5, the second removes 7, and 9 stays.
			while (DataObjectRow.Select(sqlSelect).Count > 0)
			{
				DataObjectRow.ExecuteNonQuery(sql);
			}

			foreach (RelPupilClass relPupilClass in RelPupilClass.SelectAll())
			{
				//seleciona o histórico de eventos dessa aula
				List<EnrolledHistory> lstEnrolledHistories = EnrolledHistory.SelectEnrollStatus(DateTime.MinValue, DateTime.Now, -1, -1, -1, -1, relPupilClass.PupilClassId, relPupilClass.PupilId);

				//procura qual á a data de adesão
				DateTime eventDate = DateTime.Now;
				List<RelPupilScheme> schemes = RelPupilScheme.GetByPupil(relPupilClass.PupilId, true);
				if (schemes.Count > 0)
				{
					eventDate = schemes[0].InitialDate;
				}

				// Scheme dates before the year 2000 are clamped to 1 January 2000.
				if (eventDate < new DateTime(2000, 1, 1))
				{
					eventDate = new DateTime(2000, 1, 1);
				}

				//se não há resitro de eventos
				if (lstEnrolledHistories.Count == 0)
				{
					//aplica um evento de alistamento
					new EnrolledHistory
					{
						PupilId = relPupilClass.PupilId,
						PupilClassId = relPupilClass.PupilClassId,
						EventDate = eventDate,
						Status = Constants.EnrollStatus.Enroll
					}.Insert();
				}
				//se não há registro de aluistar como o primeiro registro (há registro de desalistar precedente),
				else if (Convert.ToInt32(lstEnrolledHistories[0].Status) == Constants.EnrollStatus.Disenroll)
				{
					//procura os dados da aula
					PupilClass pc = new PupilClass(relPupilClass.PupilClassId);

					new EnrolledHistory
					{
						PupilId = relPupilClass.PupilId,
						PupilClassId = relPupilClass.PupilClassId,
						EventDate = eventDate,
						Status = Constants.EnrollStatus.Enroll,

						//e aplica os dados da aula no registro que foi aplicado antes do registro de primeira adesão
						TeacherEmployeeId = pc.TeacherId,
						SchemeItemId = relPupilClass.SchemeItemId,
						ActivityId = pc.ActivityId

					}.Insert();
				}
			}

			foreach (EnrolledHistory enrolledHistory in EnrolledHistory.SelectAll())
			{
				// Records without a class keep any activity and teacher they already have. Class
				// records always take both from the class.
				if (enrolledHistory.PupilClassId == 0)
				{
					if (enrolledHistory.ActivityId == 0)
					{
						enrolledHistory.ActivityId = activity.Id;

					}

					if (enrolledHistory.TeacherEmployeeId == 0)
					{
						enrolledHistory.TeacherEmployeeId = new Pupil(enrolledHistory.PupilId).TeacherEmployeeId;
					}
				}
				else
				{
					//procura os dados da aula
					PupilClass pc = new PupilClass(enrolledHistory.PupilClassId);
					enrolledHistory.TeacherEmployeeId = pc.TeacherId;
					enrolledHistory.ActivityId = pc.ActivityId;
				}


				bool wasFindProduct = false;
				// Every matching scheme item overwrites the previous one, so the last match in
				// ascending scheme Id order is the one kept.
				foreach (RelPupilScheme relPupilScheme in RelPupilScheme.GetByPupil(enrolledHistory.PupilId).OrderBy(x => x.Id))
				{
					foreach (SchemeItem schemeItem in SchemeItem.SelectByScheme(relPupilScheme.SchemeId))
					{
						Product product = new Product(schemeItem.ProductId);
						if (product.ActivityId == enrolledHistory.ActivityId)
						{
							enrolledHistory.SchemeItemId = schemeItem.Id;
							wasFindProduct = true;

						}
					}
				}
				// When no product matches, only records of the default activity are deleted.
				// Records of other activities are neither updated nor deleted.
				if (!wasFindProduct)
				{
					if (enrolledHistory.ActivityId == activity.Id)
					{
						enrolledHistory.Delete();
					}
				}
				else
				{
					enrolledHistory.Update();
				}

			}

			//regra mensal

			foreach (RelPupilScheme relPupilScheme in RelPupilScheme.SelectAll().Where(x => x.Pay > DateTime.Now.AddMonths(-1)))
			{
				List<SchemeItem> schemeItems = SchemeItem.SelectByScheme(relPupilScheme.SchemeId);

				foreach (SchemeItem item in schemeItems.Where(x => new Product(x.ProductId).ActivityId == activity.Id))
				{
					// This looks only at events up to one month ago for the default activity.
					List<EnrolledHistory> lstEnrolledHistories = EnrolledHistory.SelectEnrollStatus(DateTime.MinValue, DateTime.Now.AddMonths(-1), activity.Id, -1, -1, -1, -1, relPupilScheme.PupilId);

					if (lstEnrolledHistories.Count == 0)
					{
						List<EnrolledHistory> lstEnrolledHistories2 = EnrolledHistory.SelectEnrollStatus(DateTime.MinValue, DateTime.Now, activity.Id, -1, -1, -1, -1, relPupilScheme.PupilId);

						if (lstEnrolledHistories2.Count == 0)
						{
							new EnrolledHistory
							{
								PupilId = relPupilScheme.PupilId,
								PupilClassId = 0,
								EventDate = DateTime.Now.AddMonths(-1),
								Status = Constants.EnrollStatus.Enroll,
								TeacherEmployeeId = new Pupil(relPupilScheme.PupilId).TeacherEmployeeId,
								SchemeItemId = item.Id,
								ActivityId = activity.Id
							}.Insert();
						}
						else if (lstEnrolledHistories2[0].Status == Constants.EnrollStatus.Enroll)
						{
							// The history is rebuilt only when the scheme began more than a month
							// ago.
							if (relPupilScheme.InitialDate < DateTime.Now.AddMonths(-1))
							{
								// Existing default-activity rows are removed first, so the rebuilt
								// enroll does not sit beside the old one.
								EnrolledHistory.DeleteWhere(activity.Id, relPupilScheme.PupilId);

								//faz a adesão a musculação
								new EnrolledHistory
								{
									PupilId = relPupilScheme.PupilId,
									PupilClassId = 0,
									EventDate = DateTime.Now.AddMonths(-1),
									Status = Constants.EnrollStatus.Enroll,
									TeacherEmployeeId = new Pupil(relPupilScheme.PupilId).TeacherEmployeeId,
									SchemeItemId = item.Id,
									ActivityId = activity.Id
								}.Insert();

							}
						}
					}
					else if (lstEnrolledHistories[0].Status == Constants.EnrollStatus.Disenroll)
					{
						EnrolledHistory.DeleteWhere(activity.Id, relPupilScheme.PupilId);

						//faz a adesão a musculação
						new EnrolledHistory
						{
							PupilId = relPupilScheme.PupilId,
							PupilClassId = 0,
							EventDate = DateTime.Now.AddMonths(-1),
							Status = Constants.EnrollStatus.Enroll,
							TeacherEmployeeId = new Pupil(relPupilScheme.PupilId).TeacherEmployeeId,
							SchemeItemId = item.Id,
							ActivityId = activity.Id
						}.Insert();

						//e coloca o desalistar pra deixar os registros certos.
						new EnrolledHistory
						{
							PupilId = relPupilScheme.PupilId,
							PupilClassId = 0,
							EventDate = DateTime.Now,
							Status = Constants.EnrollStatus.Disenroll,
							TeacherEmployeeId = new Pupil(relPupilScheme.PupilId).TeacherEmployeeId,
							SchemeItemId = item.Id,
							ActivityId = activity.Id
						}.Insert();
					}
				}
			}


			//Tratamento de matrículas canceladas

			//selecionar as matrículas canceladas há menos de 1 mês			
			//procurar os schemes items com musculação
			//e chamar o gerenciar musculação

			foreach (RelPupilScheme relPupilScheme in RelPupilScheme.SelectAll().Where(x => x.Status == Constants.RelPupilSchemeStatus.Canceled && x.CancelDate > DateTime.Now.AddMonths(-1)))
			{
				List<SchemeItem> lstSchemeItem = SchemeItem.SelectByScheme(relPupilScheme.SchemeId);

				foreach (SchemeItem item in lstSchemeItem.Where(x => new Product(x.ProductId).ActivityId == activity.Id))
				{
					DisenrollPupil(relPupilScheme.PupilId, 0, item.Id);
				}
			}
		}

		/// <summary>
		/// Remove um aluno do banco de dados, porém antes pergunta se o aluno deve realmente ser removido
		/// </summary>
		/// <param name="pupilId">Código do aluno</param>
		/// <returns>True para aluno removido</returns>
		public static bool RemovePupil(long pupilId)
		{
			bool removed = false;
			var pupil = new Pupil(pupilId);
			var person = new Person(DataConvert.ToInt64(pupil.PersonId));

			// Nothing is deleted unless the user answers Yes.
			if (MessageBox.Show(null, String.Format("Você deseja remover o aluno '{0}' ?", person.Name), "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
			{
				try
				{
					pupil.Delete();
					person.Delete();
					removed = true;
				}
				catch
				{
					// When deletion throws, the pupil is not removed directly. The result comes
					// from what the user does in the dialog.
					using (var form = new Sections.Dialogs.DlgJoinPupils(pupilId))
					{
						form.ShowDialog();
						removed = form.WasPupilRemoved;
					}
				}
			}

			return removed;
		}

		/// <summary>
		/// Atualiza a data de cadastro de um aluno
		/// </summary>
		public static void UpdateRegistrationDate(long pupilId)
		{
			var pupil = new Pupil(pupilId);

			// TimeSpan.Days drops the fraction, so 30.9 days counts as 30 when compared with the
			// setting.
			if ((DateTime.Now - pupil.RegistrationDate).Days > AppRegistry.Instance.DaysToRegistrationCount)
			{
				pupil.RegistrationDate = DateTime.Now;
				pupil.Update();
			}
		}

		public static void PrintExtraClass(long pupilExtraClassId)
		{
			Print.PrintManager.Instance.DefaultFont = new System.Drawing.Font("Courier New", 8, System.Drawing.FontStyle.Bold);
			Print.PrintManager.Instance.Print(PupilExtraClassUtil.MakeReceiptExtraClassToPrint(pupilExtraClassId, Print.PrintManager.Instance.PrinterColumns), "Aula extra", "");
		}

		/// <summary>
		/// Cria um novo registro de frequencia de um aluno
		/// </summary>
		/// <param name="pupilId">Código do aluno</param> 
		/// <returns>True para frequência inserida</returns>
		public static bool RegisterFrequency(long pupilId, long activityId, TimeSpan? timeSpan = null)
		{
			DateTime dateNow = DateTime.Now.Date;
			// Only the date part is compared, so a pupil gets at most one record per calendar day
			// and activity. A second call on the same day returns false.
			DateTime lastDate = Frequency.GetLastFrequencyByPupil(pupilId, activityId).Date;

			// Validar se a frequencia já foi adicionada
			if (dateNow == lastDate)
			{
				return false;
			}

			Frequency frequency = new Frequency()
			{
				PupilID = pupilId,
				FrequencyDate = DateTime.Now,
				ActivityId = activityId
			};

			frequency.Insert();

			return true;
		}

		/// <summary>
		/// This overload stores the given moment without the once-per-day check.
		/// </summary>
		public static void RegisterFrequency(long pupilId, long activityId, DateTime presenceMoment)
		{

			Frequency frequency = new Frequency()
			{
				PupilID = pupilId,
				FrequencyDate = presenceMoment,
				ActivityId = activityId
			};

			frequency.Insert();

		}

		public static void UpdateEnrollHistoryWithoutClass(long pupilId, long activityId, long teacherEmployeeId, int pupilStatus)
		{
			var enrollLast = EnrolledHistory.SelectLast(pupilId, activityId);

			//se existir
			if (enrollLast.Id > 0)
			{
				//se estiver desalistado e ativo
				if (enrollLast.Status == Constants.EnrollStatus.Disenroll && pupilStatus != Constants.PupilStatus.Off)
				{
					//realizar uma nova inserção.				
					EnrollPupilWithoutClass(pupilId, activityId, teacherEmployeeId);
				}
				//ou se for diferente do professor logado.							
				else if (enrollLast.TeacherEmployeeId != teacherEmployeeId)
				{
					//remove se houver registro em historico de todos
					enrollLast.EventDate = DateTime.Now;
					// The last record is given a Disenroll status and a current date, then
					// inserted as a new row. The earlier enroll row stays in the history.
					enrollLast.Status = Constants.EnrollStatus.Disenroll;
					enrollLast.Insert();

					//se estiver ativo
					if (pupilStatus != Constants.PupilStatus.Off)
					{
						//realizar uma nova inserção.				
						EnrollPupilWithoutClass(pupilId, activityId, teacherEmployeeId);
					}
				}
			}
			else
			{
				//salva alistamento
				if (pupilStatus != Constants.PupilStatus.Off)
				{
					//realizar uma nova inserção.				
					EnrollPupilWithoutClass(pupilId, activityId, teacherEmployeeId);
				}
			}
		}
		public static void UpdateStatusPupilFiches()
		{
			// Teachers of inactive pupils are released before the sheets are checked.
			Pupil.RemoveTeacherInactiviesPupils();

			// Current sheets past their date or over their session limit are turned off.
			Fiche.SelectAll(EnumsUtil.EnumFicheStatus.Current).ForEach(item =>
			{
				//Se a ficha passou do período de uso ou se for maior que o número de sessões e o número máximo de sessões diferente de "-1"
				if (item.ExpirationDate < DateTime.Now || item.SessionCount > item.SessionMax && item.SessionMax > 0)
				{
					//Desativa a ficha
					item.Status = Constants.FicheStatus.Off;
					item.Update();
				}

			});

			decimal days = AppRegistry.Instance.BodyBuilderRemoveTeacherDays;
			// The decimal setting is truncated to whole days. A value of 30.7 puts the cutoff 30
			// days before today.
			DateTime expirationMax = DateTime.Now.Date.AddDays((int)(-days));
			IntelliContext context = AllThingsManager.Instance.GetIntelliContext();

			var lst = (from f in context.Context.Fiches
					   join pup in context.Context.Pupils on f.PupilId equals pup.Id
					   where
						   pup.TeacherEmployeeId > 0
					   group f by pup into g

					   where g.Select(item => item.ExpirationDate).Max() < expirationMax
					   select new { Pupil = g.Key, ExpirationDate = g.Select(item => item.ExpirationDate).Max() }).ToListWithRetry(3);

			foreach (var item in lst)
			{

				item.Pupil.TeacherEmployeeId = 0;
				// Attaching and marking the entity Modified makes SaveChanges write the cleared
				// teacher back.
				context.Context.Pupils.Attach(item.Pupil);
				context.Context.Entry(item.Pupil).State = System.Data.Entity.EntityState.Modified;

			}

			context.Context.SaveChanges();
			context.Free();

		}

		public static void FixFiches()
		{
			Int64? lastPupilId = -1;

			// Sheets are grouped by pupil with the newest start date first. Only the first
			// still-valid sheet of each pupil is queued and the older valid ones are set off.
			foreach (Fiche item in Fiche.SelectAll().OrderBy(item => item.PupilId).ThenByDescending(item => item.InitialDate))
			{
				if (item.Status == Constants.FicheStatus.Off || item.Status == Constants.FicheStatus.Queued)
				{
					//Se for maior que 0 adiciona o valor de dias a data da inclusão
					if (item.Days > 0)
					{
						// When Days is zero or less, the expiration is DateTime.MaxValue, so the
						// sheet can then expire only by session count.
						item.ExpirationDate = item.InitialDate.AddDays(item.Days);
					}
					//caso contrário aumenta o vencimento em uma data máxima
					else
					{
						item.ExpirationDate = DateTime.MaxValue;
					}

					//Se a ficha passou do período de uso ou se for maior que o número de sessões e o número máximo de sessões diferente de "-1"
					if (item.ExpirationDate < DateTime.Now || item.SessionCount > item.SessionMax && item.SessionMax > 0)
					{
						//Desativa a ficha
						item.Status = Constants.FicheStatus.Off;
					}
					else
					{
						//Ativa a ficha e insere a lista para marcar
						if (lastPupilId != item.PupilId)
						{
							item.Status = Constants.FicheStatus.Queued;

							lastPupilId = item.PupilId;
						}
						else
						{
							item.Status = Constants.FicheStatus.Off;


						}
					}

					item.Update();


				}


			}
		}
		#endregion

		#region service methods

		internal static void SendPupilReports()
		{
		}

		#endregion
	}
}
