/*
 * A settings page for the mobile apps that copies sync options from the AppRegistry singleton and
 * the online settings adapter into its controls, and writes them back when FlushInformation is
 * called. The constructor builds the controls, wires the button handlers, creates the adapter and
 * then fills the controls through RefreshUi. RefreshUi runs again after the login dialog closes
 * with OK. On flush, the registry values are written every time, but the gym image is saved only
 * if the user picked a new one. The academy-changed notification is sent when the image or the
 * weight-change permission changed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ControlsLib.Video;
using Caldazo.Academy.Lib.Extensions;
using Caldazo.Academy.Lib.OnlineSettings;
using Caldazo.Academy.Lib.Properties;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Extensions;
using TalnoZa.Patterns;
using TalnoZa.Utils;
using Image = System.Drawing.Image;
using Caldazo.Academy.Lib.DataObjects;

namespace Caldazo.Academy.Lib.SystemSettings.Controls {
	/// <summary>
	/// Para maiores informações, consultar a classe OnlineSettingsAdapter
	/// </summary>
	[SettingsPage("Aplicativos", "Aplicativos dos Dispositivos Móveis", 7)]
	public class OnlineSettingsPage : SettingsPageUserControl {
		/// <summary>
		/// Shown in lblEmail when GetLoginModel returns null, and used as the label's designer
		/// default.
		/// </summary>
		private const string _NO_LOGIN = "(Sem email/senha cadastrados)";

		private readonly IOnlineSettingsAdapter _onlineSettingsAdapter;
		/// <summary>
		/// Set only by ChangeImage, so an image that RefreshUi loaded from the adapter is not saved
		/// again on flush.
		/// </summary>
		private bool _imageChanged;

		private IContainer components;
		private Label label1;
		private Label lblEmail;
		private Button btChangeLogin;
		private Panel pnlLogin;
		private Panel pnlConfig;
		private Label label3;
		private Panel pnlGymImage;
		private Label label4;
		private Button btChangeImage;
		private PictureBox picGymImage;
		private OpenFileDialog dlgOpenImage;
		private FlowLayoutPanel pnlResetSync;
		private Label label5;
		private Label label2;
		private Button btResyncAll;
		private FlowLayoutPanel pnlOptions;
		private Label label6;
		private CheckBox chkActivateAllActivePersons;
		private CheckBox chkPrintIntellibodyAppMessage;
		private FlowLayoutPanel pnlSyncServer;
		private Label label7;
		private Label label8;
		private TextBox tbTimelineSyncServer;
		private CheckBox chkMobilUserCanChangeExerciseWeight;
		private Label label9;
		private Label label10;
		private TrackBar trkInterval;
		private Label lblInterval;
		private CheckBox chkActivateAllPersons;
		private VideoLink videoLink1;

		public OnlineSettingsPage()
		{
			InitializeComponent();
			pnlConfig.ControlBorderEx(Border3DSide.Top, Border3DStyle.Etched);
			pnlSyncServer.ControlBorderEx(Border3DSide.Top, Border3DStyle.Etched);
			pnlResetSync.ControlBorderEx(Border3DSide.Top, Border3DStyle.Etched);
			pnlOptions.ControlBorderEx(Border3DSide.Top, Border3DStyle.Etched);
			tbTimelineSyncServer.DiscoverLocalhost();
			tbTimelineSyncServer.SelectAllOnFocus();

			InitializeEvents();
			// The adapter must exist before RefreshUi, which reads the login and the gym image
			// through it.
			_onlineSettingsAdapter = new OnlineSettingsAdapter();
			RefreshUi();
		}

		/// <summary>
		/// No field on this page is checked, so the page never blocks saving.
		/// </summary>
		public override bool ValidateFields() { return true; }

		public override void FlushInformation()
		{
			SingletonPattern<AppRegistry>.Instance.TimelineSyncServer = tbTimelineSyncServer.Text;
			SingletonPattern<AppRegistry>.Instance.PrintIntellibodyAppMessage = chkPrintIntellibodyAppMessage.Checked;
			SingletonPattern<AppRegistry>.Instance.ActivatePersonSyncNotOff = chkActivateAllActivePersons.Checked;
			SingletonPattern<AppRegistry>.Instance.ActivateAllPersonSync = chkActivateAllPersons.Checked;


			if (_imageChanged) {
				_onlineSettingsAdapter.SaveGymImage(picGymImage.Image);
				TimelineAcademySync.NotifyAcademyChanged();
			}

			// The return value of TryChange decides whether the academy is notified, so the
			// notification is tied to the result of this call.
			bool wasChanged = ObjectUtils.TryChange(() => SingletonPattern<AppRegistry>.Instance.CanUserChangeWeightOnMobile, chkMobilUserCanChangeExerciseWeight.Checked);
			if (wasChanged) {
				TimelineAcademySync.NotifyAcademyChanged();
			}


			// The trackbar runs from 1 to 60 in steps of ten seconds, so the stored interval
			// ranges from 10 to 600 seconds; a value of 9 stores 90.
			SingletonPattern<AppRegistry>.Instance.TimelineSyncIntervalInSecs = trkInterval.Value * 10;
		}

		/// <summary>
		/// Example: a value of 3 gives "30 Segundos", a value of 6 gives "1 Minuto", and a value of
		/// 9 gives 90 seconds, shown as "1 Minuto e 30 Segundos".
		/// </summary>
		private void trkInterval_ValueChanged(object sender, EventArgs e)
		{
			StringBuilder builder = new StringBuilder();
			int interval = trkInterval.Value * 10;
			if (interval < 60) {
				builder.AppendFormat("{0} Segundos",interval);
			}
			else {
				int mins = interval / 60;
				int secs = interval % 60;
				builder.Append(mins).Append(mins == 1 ? " Minuto" : " Minutos");
				if (secs > 0) {
					builder.AppendFormat(" e {0} Segundos", secs);
				}
			}
		    lblInterval.Text = builder.ToString();
		}

        private void InitializeEvents()
		{
			btChangeLogin.Click += (sender, args) => ChangeLogin();
			btChangeImage.Click += (sender, args) => ChangeImage();
		    btResyncAll.Click += delegate { ResyncAll(); };
		}

		private void ResyncAll()
		{
			// If the user answers No, nothing is resynced.
			if (AskForResyncAllConfirmation()) {
				// Resincroniza tudo

				Exception thrown = null;
				// The academy is resynced before the persons, so an exception from the first call
				// skips the second. The exception is kept in the closure and shown after the wait,
				// with this page as the owner of the message box.
				WaitThreadEx.Action(() => {
					try {
						TimelineAcademySync.ResyncAll();
						TimelinePersonSync.ResyncAll();
					}
					catch (Exception ex) {
						thrown = ex;
					}
				});

				if (thrown != null) {
					MessageBox.Show(this, thrown.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		private bool AskForResyncAllConfirmation()
		{
			var answer = MessageBox.Show(this,
				"Você deseja ressincronizar todos os alunos com os aplicativos dos dispositivos móveis?"
				, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (answer == DialogResult.Yes) return true;
			return false;
		}

		private void ChangeImage()
		{
			if (dlgOpenImage.ShowDialog() == DialogResult.OK) {
				var imgOpen = Image.FromFile(dlgOpenImage.FileName);
				picGymImage.Image = imgOpen;
				_imageChanged = true;
			}
		}

		private void ChangeLogin()
		{
			// The dialog is disposed once it closes. The page is reloaded only when the dialog
			// returns OK.
			using (var dlg = new DlgOnlineSettings()) {
				if (dlg.ShowDialog() == DialogResult.OK) {
					RefreshUi();
				}
			}
		}

		private void RefreshUi()
		{
			// Any edits on the page that were not flushed are overwritten with the stored values.
			tbTimelineSyncServer.Text = SingletonPattern<AppRegistry>.Instance.TimelineSyncServer;
			chkMobilUserCanChangeExerciseWeight.Checked = SingletonPattern<AppRegistry>.Instance.CanUserChangeWeightOnMobile;
			chkPrintIntellibodyAppMessage.Checked = SingletonPattern<AppRegistry>.Instance.PrintIntellibodyAppMessage;
			chkActivateAllActivePersons.Checked = SingletonPattern<AppRegistry>.Instance.ActivatePersonSyncNotOff;
			chkActivateAllPersons.Checked = SingletonPattern<AppRegistry>.Instance.ActivateAllPersonSync;
			
			LoginModel loginModel = _onlineSettingsAdapter.GetLoginModel();
			lblEmail.Text = loginModel != null ? loginModel.Email : _NO_LOGIN;
			picGymImage.Image = _onlineSettingsAdapter.GetGymImage();

			// Integer division truncates, so a stored 95 shows as 9. The stored value must lie
			// between 10 and 609 seconds, because TrackBar rejects a Value outside 1 to 60. When
			// Value changes, ValueChanged fires and updates lblInterval.
			trkInterval.Value = SingletonPattern<AppRegistry>.Instance.TimelineSyncIntervalInSecs / 10;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// ValueChanged for trkInterval is attached here, so the interval label also follows
		/// changes that RefreshUi makes.
		/// </summary>
		private void InitializeComponent()
		{
			label1 = new Label();
			lblEmail = new Label();
			btChangeLogin = new Button();
			pnlLogin = new Panel();
			pnlConfig = new Panel();
			btChangeImage = new Button();
			label4 = new Label();
			label3 = new Label();
			pnlGymImage = new Panel();
			picGymImage = new PictureBox();
			dlgOpenImage = new OpenFileDialog();
			pnlResetSync = new FlowLayoutPanel();
			label5 = new Label();
			label2 = new Label();
			btResyncAll = new Button();
			pnlOptions = new FlowLayoutPanel();
			label6 = new Label();
			chkActivateAllPersons = new CheckBox();
			chkActivateAllActivePersons = new CheckBox();
			chkPrintIntellibodyAppMessage = new CheckBox();
			chkMobilUserCanChangeExerciseWeight = new CheckBox();
			pnlSyncServer = new FlowLayoutPanel();
			label7 = new Label();
			label8 = new Label();
			tbTimelineSyncServer = new TextBox();
			label9 = new Label();
			label10 = new Label();
			trkInterval = new TrackBar();
			lblInterval = new Label();
			videoLink1 = new VideoLink();
			pnlLogin.SuspendLayout();
			pnlConfig.SuspendLayout();
			pnlGymImage.SuspendLayout();
			((ISupportInitialize)picGymImage).BeginInit();
			pnlResetSync.SuspendLayout();
			pnlOptions.SuspendLayout();
			pnlSyncServer.SuspendLayout();
			((ISupportInitialize)trkInterval).BeginInit();
			SuspendLayout();
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new Point(14, 16);
			label1.Name = "label1";
			label1.Size = new Size(233, 13);
			label1.TabIndex = 1;
			label1.Text = "Conectado ao Intellibody Web através do email:";
			// 
			// lblEmail
			// 
			lblEmail.AutoSize = true;
			lblEmail.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblEmail.Location = new Point(14, 30);
			lblEmail.Name = "lblEmail";
			lblEmail.Size = new Size(247, 18);
			lblEmail.TabIndex = 2;
			lblEmail.Text = _NO_LOGIN;
			// 
			// btChangeLogin
			// 
			btChangeLogin.Location = new Point(17, 62);
			btChangeLogin.Name = "btChangeLogin";
			btChangeLogin.Size = new Size(230, 23);
			btChangeLogin.TabIndex = 3;
			btChangeLogin.Text = "&Definir/Alterar Email e Senha...";
			btChangeLogin.UseVisualStyleBackColor = true;
			// 
			// pnlLogin
			// 
			pnlLogin.Controls.Add(videoLink1);
			pnlLogin.Controls.Add(label1);
			pnlLogin.Controls.Add(btChangeLogin);
			pnlLogin.Controls.Add(lblEmail);
			pnlLogin.Dock = DockStyle.Top;
			pnlLogin.Location = new Point(0, 0);
			pnlLogin.Name = "pnlLogin";
			pnlLogin.Size = new Size(531, 107);
			pnlLogin.TabIndex = 0;
			// 
			// pnlConfig
			// 
			pnlConfig.Controls.Add(btChangeImage);
			pnlConfig.Controls.Add(label4);
			pnlConfig.Controls.Add(label3);
			pnlConfig.Controls.Add(pnlGymImage);
			pnlConfig.Dock = DockStyle.Top;
			pnlConfig.Location = new Point(0, 107);
			pnlConfig.Name = "pnlConfig";
			pnlConfig.Size = new Size(531, 256);
			pnlConfig.TabIndex = 1;
			// 
			// btChangeImage
			// 
			btChangeImage.AutoSize = true;
			btChangeImage.Location = new Point(17, 208);
			btChangeImage.Name = "btChangeImage";
			btChangeImage.Size = new Size(96, 23);
			btChangeImage.TabIndex = 3;
			btChangeImage.Text = "&Alterar Imagem...";
			btChangeImage.UseVisualStyleBackColor = true;
			// 
			// label4
			// 
			label4.Location = new Point(14, 146);
			label4.Name = "label4";
			label4.Size = new Size(240, 55);
			label4.TabIndex = 2;
			label4.Text = "Esta imagem irá aparecer nos dispositivos móveis de todos os seus alunos que estiverem utilizando o aplicativo Intellibody para dispositivos móveis (Ex.: tablets ou celulares).\r\n";
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
			label3.Location = new Point(14, 16);
			label3.Name = "label3";
			label3.Size = new Size(127, 13);
			label3.TabIndex = 1;
			label3.Text = "Imagem da Academia";
			// 
			// pnlGymImage
			// 
			pnlGymImage.Controls.Add(picGymImage);
			pnlGymImage.Location = new Point(17, 38);
			pnlGymImage.Name = "pnlGymImage";
			pnlGymImage.Size = new Size(230, 101);
			pnlGymImage.TabIndex = 0;
			// 
			// picGymImage
			// 
			picGymImage.BackColor = Color.Transparent;
			picGymImage.Dock = DockStyle.Fill;
			picGymImage.Image = Resources.default_gym;
			picGymImage.Location = new Point(0, 0);
			picGymImage.Name = "picGymImage";
			picGymImage.Size = new Size(230, 101);
			picGymImage.SizeMode = PictureBoxSizeMode.Zoom;
			picGymImage.TabIndex = 0;
			picGymImage.TabStop = false;
			// 
			// dlgOpenImage
			// 
			dlgOpenImage.Filter = "Imagens (*.jpg, *.png, *.gif, *.bmp)|*.jpg;*.png;*.gif;*.bmp|Imagens JPEG (*.jpg)|*.jpg|Imagens PNG (*.png)|*.png|Imagens GIF (*.gif)|*.gif|Bitmap (*.bmp)|*.bmp|(*.*)|*.*";
			dlgOpenImage.Title = "Alterar Imagem da Academia...";
			// 
			// pnlResetSync
			// 
			pnlResetSync.Controls.Add(label5);
			pnlResetSync.Controls.Add(label2);
			pnlResetSync.Controls.Add(btResyncAll);
			pnlResetSync.Dock = DockStyle.Top;
			pnlResetSync.FlowDirection = FlowDirection.TopDown;
			pnlResetSync.Location = new Point(0, 639);
			pnlResetSync.Name = "pnlResetSync";
			pnlResetSync.Padding = new Padding(12);
			pnlResetSync.Size = new Size(531, 116);
			pnlResetSync.TabIndex = 3;
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
			label5.Location = new Point(15, 12);
			label5.Margin = new Padding(3, 0, 3, 10);
			label5.Name = "label5";
			label5.Size = new Size(126, 13);
			label5.TabIndex = 5;
			label5.Text = "Resincronizar Alunos";
			// 
			// label2
			// 
			label2.Location = new Point(15, 35);
			label2.Name = "label2";
			label2.Size = new Size(330, 33);
			label2.TabIndex = 6;
			label2.Text = "Este processo faz com que todos os dados dos alunos sejam ressincronizados para os aplicativos.";
			// 
			// btResyncAll
			// 
			btResyncAll.AutoSize = true;
			btResyncAll.Location = new Point(15, 71);
			btResyncAll.Name = "btResyncAll";
			btResyncAll.Size = new Size(124, 23);
			btResyncAll.TabIndex = 7;
			btResyncAll.Text = "&Ressicronizar Alunos...";
			btResyncAll.UseVisualStyleBackColor = true;
			// 
			// pnlOptions
			// 
			pnlOptions.Controls.Add(label6);
			pnlOptions.Controls.Add(chkActivateAllPersons);
			pnlOptions.Controls.Add(chkActivateAllActivePersons);
			pnlOptions.Controls.Add(chkPrintIntellibodyAppMessage);
			pnlOptions.Controls.Add(chkMobilUserCanChangeExerciseWeight);
			pnlOptions.Dock = DockStyle.Top;
			pnlOptions.FlowDirection = FlowDirection.TopDown;
			pnlOptions.Location = new Point(0, 755);
			pnlOptions.Name = "pnlOptions";
			pnlOptions.Padding = new Padding(12);
			pnlOptions.Size = new Size(531, 160);
			pnlOptions.TabIndex = 4;
			// 
			// label6
			// 
			label6.AutoSize = true;
			label6.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
			label6.Location = new Point(15, 12);
			label6.Margin = new Padding(3, 0, 3, 10);
			label6.Name = "label6";
			label6.Size = new Size(54, 13);
			label6.TabIndex = 5;
			label6.Text = "Opções:";
			// 
			// chkActivateAllPersons
			// 
			chkActivateAllPersons.AutoSize = true;
			chkActivateAllPersons.Location = new Point(15, 38);
			chkActivateAllPersons.Name = "chkActivateAllPersons";
			chkActivateAllPersons.Size = new Size(258, 17);
			chkActivateAllPersons.TabIndex = 0;
			chkActivateAllPersons.Text = "Sincronizar todos os alunos, inclusive os inativos.";
			chkActivateAllPersons.UseVisualStyleBackColor = true;
			// 
			// chkActivateAllActivePersons
			// 
			chkActivateAllActivePersons.AutoSize = true;
			chkActivateAllActivePersons.Location = new Point(15, 61);
			chkActivateAllActivePersons.Name = "chkActivateAllActivePersons";
			chkActivateAllActivePersons.Size = new Size(342, 17);
			chkActivateAllActivePersons.TabIndex = 0;
			chkActivateAllActivePersons.Text = "Sincronizar automaticamente todos os alunos que estiverem ativos.";
			chkActivateAllActivePersons.UseVisualStyleBackColor = true;
			// 
			// chkPrintIntellibodyAppMessage
			// 
			chkPrintIntellibodyAppMessage.AutoSize = true;
			chkPrintIntellibodyAppMessage.Location = new Point(15, 84);
			chkPrintIntellibodyAppMessage.Name = "chkPrintIntellibodyAppMessage";
			chkPrintIntellibodyAppMessage.Size = new Size(359, 30);
			chkPrintIntellibodyAppMessage.TabIndex = 1;
			chkPrintIntellibodyAppMessage.Text = "Imprimir mensagem nas fichas de treino, informando sobre a existência \r\ndos aplicativos de dispositivos móveis.";
			chkPrintIntellibodyAppMessage.UseVisualStyleBackColor = true;
			// 
			// chkMobilUserCanChangeExerciseWeight
			// 
			chkMobilUserCanChangeExerciseWeight.AutoSize = true;
			chkMobilUserCanChangeExerciseWeight.Location = new Point(15, 120);
			chkMobilUserCanChangeExerciseWeight.Name = "chkMobilUserCanChangeExerciseWeight";
			chkMobilUserCanChangeExerciseWeight.Size = new Size(389, 17);
			chkMobilUserCanChangeExerciseWeight.TabIndex = 2;
			chkMobilUserCanChangeExerciseWeight.Text = "Permitir que alunos possam alterar a carga de exercício a partir do Aplicativo.";
			chkMobilUserCanChangeExerciseWeight.UseVisualStyleBackColor = true;
			// 
			// pnlSyncServer
			// 
			pnlSyncServer.Controls.Add(label7);
			pnlSyncServer.Controls.Add(label8);
			pnlSyncServer.Controls.Add(tbTimelineSyncServer);
			pnlSyncServer.Controls.Add(label9);
			pnlSyncServer.Controls.Add(label10);
			pnlSyncServer.Controls.Add(trkInterval);
			pnlSyncServer.Controls.Add(lblInterval);
			pnlSyncServer.Dock = DockStyle.Top;
			pnlSyncServer.FlowDirection = FlowDirection.TopDown;
			pnlSyncServer.Location = new Point(0, 363);
			pnlSyncServer.Name = "pnlSyncServer";
			pnlSyncServer.Padding = new Padding(12);
			pnlSyncServer.Size = new Size(531, 276);
			pnlSyncServer.TabIndex = 2;
			// 
			// label7
			// 
			label7.AutoSize = true;
			label7.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
			label7.Location = new Point(15, 12);
			label7.Margin = new Padding(3, 0, 3, 10);
			label7.Name = "label7";
			label7.Size = new Size(75, 13);
			label7.TabIndex = 5;
			label7.Text = "Sincronismo";
			// 
			// label8
			// 
			label8.Location = new Point(15, 35);
			label8.Name = "label8";
			label8.Size = new Size(330, 45);
			label8.TabIndex = 6;
			label8.Text = "Digite o endereço do computador responsável pelo sincronismo dos dados dos aplicativos para os dispositivos móveis. \r\n(Ex.: musculacao-pc ou 192.168.1.25)";
			// 
			// tbTimelineSyncServer
			// 
			tbTimelineSyncServer.Location = new Point(15, 83);
			tbTimelineSyncServer.Name = "tbTimelineSyncServer";
			tbTimelineSyncServer.Size = new Size(232, 20);
			tbTimelineSyncServer.TabIndex = 7;
			// 
			// label9
			// 
			label9.AutoSize = true;
			label9.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
			label9.Location = new Point(15, 106);
			label9.Margin = new Padding(3, 0, 3, 10);
			label9.Name = "label9";
			label9.Size = new Size(57, 13);
			label9.TabIndex = 5;
			label9.Text = "Intervalo";
			// 
			// label10
			// 
			label10.Location = new Point(15, 129);
			label10.Name = "label10";
			label10.Size = new Size(330, 45);
			label10.TabIndex = 6;
			label10.Text = "Selecione o intervalo de atualização das informações dos dispositivos móveis. Quanto maior o intervalo, menos será o consumo de recursos do sistema.";
			// 
			// trkInterval
			// 
			trkInterval.Location = new Point(15, 177);
			trkInterval.Maximum = 60;
			trkInterval.Minimum = 1;
			trkInterval.Name = "trkInterval";
			trkInterval.Size = new Size(232, 45);
			trkInterval.TabIndex = 8;
			trkInterval.Value = 1;
			trkInterval.ValueChanged += trkInterval_ValueChanged;
			// 
			// lblInterval
			// 
			lblInterval.AutoSize = true;
			lblInterval.Location = new Point(15, 225);
			lblInterval.Name = "lblInterval";
			lblInterval.Size = new Size(49, 13);
			lblInterval.TabIndex = 9;
			lblInterval.Text = "10 Segs.";
			// 
			// videoLink1
			// 
			videoLink1.Location = new Point(476, 4);
			videoLink1.Name = "videoLink1";
			videoLink1.Size = new Size(23, 19);
			videoLink1.TabIndex = 28;
			videoLink1.UrlVideo = "https://www.youtube.com/watch?v=VIDEO_ID";
			// 
			// OnlineSettingsPage
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScroll = true;
			Controls.Add(pnlOptions);
			Controls.Add(pnlResetSync);
			Controls.Add(pnlSyncServer);
			Controls.Add(pnlConfig);
			Controls.Add(pnlLogin);
			Name = "OnlineSettingsPage";
			Size = new Size(531, 801);
			Controls.SetChildIndex(pnlLogin, 0);
			Controls.SetChildIndex(pnlConfig, 0);
			Controls.SetChildIndex(pnlSyncServer, 0);
			Controls.SetChildIndex(pnlResetSync, 0);
			Controls.SetChildIndex(pnlOptions, 0);
			pnlLogin.ResumeLayout(false);
			pnlLogin.PerformLayout();
			pnlConfig.ResumeLayout(false);
			pnlConfig.PerformLayout();
			pnlGymImage.ResumeLayout(false);
			((ISupportInitialize)picGymImage).EndInit();
			pnlResetSync.ResumeLayout(false);
			pnlResetSync.PerformLayout();
			pnlOptions.ResumeLayout(false);
			pnlOptions.PerformLayout();
			pnlSyncServer.ResumeLayout(false);
			pnlSyncServer.PerformLayout();
			((ISupportInitialize)trkInterval).EndInit();
			ResumeLayout(false);
		}
	}
}
