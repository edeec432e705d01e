/*
 * A WinForms panel that edits one person's identity fields, photo and fingerprint set. Setting
 * PersonId starts a background photo load. Raising ChangePersonSelected, as the code box does on a
 * new selection while PersonFindOn is true, copies a Person into the fields. Photo and fingerprint
 * changes go straight to the database only while PersonId is above zero. Otherwise they stay in
 * Picture and FingerPrintTable until SavePersonPicture or SaveFingerPrints is called with an id.
 * Validating the name rewrites the code box query, so its drop-down lists the codes of persons
 * with that exact name.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Globalization;
using Caldazo.Academy.Lib.DataObjects;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Util;
using TalnoZa;
using TalnoZa.Asynchronous;
using TalnoZa.KurupiText.Data.TextBox;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.RegistryData;

namespace Caldazo.Academy.Lib.Sections.Controls
{
	public class PersonInfoUserControl : UserControl
	{
		/// <summary>
		/// Starts at 0, and ClearFields sets it to -1. Both values fail every PersonId &gt; 0
		/// check, so nothing is saved for an unsaved person.
		/// </summary>
		private long _personId = 0;
		private bool _personFindOn = false;
		public event EventHandler OnPictureChanged;
		public event ChangePersonSelectedDelegate ChangePersonSelected;
		/// <summary>
		/// Guards against two photo loads running at once. Only the load callback clears it.
		/// </summary>
		private bool _pictureLoading = false;
		private Image _loadingPicture;
		private bool _hasPicture = false;
		protected Button btnRemovePicture;
		protected Button btnLoadPicture;
		protected Button btnGetWebcamPicture;
		protected HyperTextBox htbGender;
		protected HyperTextBox htbCpf;
		protected PictureBox pbPicture;
		protected HyperTextBox htbRg;
		protected HyperTextBox htbMaritalStatus;
		protected Label label4;
		protected Label label19;
		protected Label label3;
		protected Label label15;
		protected Label label20;
		protected DataKurupiTextBox htbName;
		protected Label label1;
		protected HyperTextBox htbBirthDate;
		protected Label lblAge;
		protected HyperTextBox htbAge;
		protected Button btnGetFingerPrint;
		protected QueryKurupiTextBox htbCode;
		protected LinkLabel lnkPupilCodeGenerate;
		protected Label lblCode;
		private TalnoZa.KurupiText.KurupiTextItem kurupiTextItem1;

		/// <summary>
		/// Keeps only the digits of the text: "12-3" becomes 123. A value of zero or less,
		/// including empty text, returns GetFreeCode() instead, so reading this property may query
		/// the database. Any exception yields 0.
		/// </summary>
		public long Code
		{
			get
			{
				try
				{
					return (DataConvert.ToInt64(StringUtil.GetOnlyNumbers(htbCode.Text), 0) <= 0)
						? GetFreeCode(): DataConvert.ToInt64(StringUtil.GetOnlyNumbers(htbCode.Text), 0);
				}
				catch
				{
					return 0;
				}
			}
			set
			{
				htbCode.Text = value.ToString(CultureInfo.InvariantCulture);
			}
		}
		
		public int FingerPrintsCount { get; set; }
		public DataTable FingerPrintTable { get; set; }
		
		/// <summary>
		/// HtbCodeSelectionChanged and HtbNameValidated do nothing unless this is true. The setter
		/// also turns on the drop-downs of both lookup boxes.
		/// </summary>
		public bool PersonFindOn
		{
			get
			{
				return _personFindOn;
			}
			set
			{
				_personFindOn = value;
				htbCode.ShowPopDown = _personFindOn;
				htbName.ShowPopDown = _personFindOn;
			}
		}
		
		public long PersonId
		{
			get
			{
				return _personId;
			}
			// Every assignment reloads the photo, even when the id does not change.
			set
			{
				_personId = value;
				ReloadPicture();
			}
		}
		
		/// <summary>
		/// A call made during a load returns at once. The running load's callback then compares the
		/// id it loaded with the current PersonId and starts another load if they differ, so the
		/// last id set wins.
		/// </summary>
		private void ReloadPicture()
		{
			if (_pictureLoading)
			{
				return;
			}
			_pictureLoading = true;
			pbPicture.Image = _loadingPicture;
			btnRemovePicture.Enabled = false;
			SingletonPattern<AsynchronousActionManager>.Instance.Add(
				() => {
			                    	// Reads _personId when the background action runs, not when it
			                    	// was queued, and stamps that id on the result for the
			                    	// callback's check.
			                    	var personId = _personId;
			                    	var personPicture = PersonPicture.SelectByPerson(personId);
			                    	personPicture.PersonId = personId;
			                    	return personPicture;
				},
			    ((state) => {
			     	var personPicture = state as PersonPicture;
			     	// A null result or a stale id clears the flag and retries with the current
			     	// PersonId.
			     	if (personPicture != null && PersonId == personPicture.PersonId)
				    {
			     	    Picture = personPicture.Picture;
				        _pictureLoading = false;
				    }
				    else
				    {
				        _pictureLoading = false;
				        ReloadPicture();
				    }
			     }));
		}
		
		public Image Picture
		{
			get
			{
				// Returns the bitmap redrawn by ShowPersonPicture, which is the avatar when there
				// is no photo; use HasPicture to tell the two apart.
				return pbPicture.Image;
			}
			set
			{
				ShowPersonPicture(value);
			}
		}
		
		public string PersonName
		{
			get
			{
				return htbName.Text;
			}
			set
			{
				htbName.Text = value;
			}
		}
		
		public DateTime BirthDate
		{
			get
			{
				// Returns DateTime.MinValue when the text is not a date. The setter writes
				// dd/MM/yyyy to match the 00/00/0000 mask.
				if (CaldazoUtils.IsDate(htbBirthDate.Text))
				{
					return Convert.ToDateTime(htbBirthDate.Text);
				}
				return DateTime.MinValue;
			}
			set
			{
				htbBirthDate.Text = value.ToString("dd/MM/yyyy");
			}
		}
		
		public string Gender
		{
			get
			{
				return htbGender.Text;
			}
			set
			{
				// Accepts only M or F in either case; any other value leaves the field unchanged.
				if (value.ToUpper() == "M" || value.ToUpper() == "F")
				{
					htbGender.Text = value;
				}
			}
		}
		
		public string Rg
		{
			get
			{
				// Strips dots, dashes and spaces, so "12.345.678-9" returns "123456789".
				return htbRg.Text.Replace(".", "").Replace("-", "").Replace(" ", "");
			}
			set
			{
				htbRg.Text = value;
			}
		}
		public string Cpf
		{
			get
			{
				return htbCpf.Text.Replace(".", "").Replace("-", "").Replace(" ", "");
			}
			set
			{
				htbCpf.Text = value;
			}
		}
		
		public string MaritalStatus
		{
			get
			{
				return htbMaritalStatus.Text;
			}
			set
			{
				// Any exception from the text box is swallowed, leaving the field unchanged.
				try
				{
					htbMaritalStatus.Text = value;
				}
				catch
				{
				}
			}
		}
		
		public PersonInfoUserControl()
		{
			// Must run first, since every later step uses the controls it creates.
			InitializeComponent();
			MakeLoadingPicture();
			UpdateIcons();
			FillGender();
			FillMaritalStatus();
			// Adds a fixed first item to the code box with value -1.
			htbCode.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Novo Código", -1));
			// The control listens to its own event, so any raise of ChangePersonSelected refills
			// these fields.
			ChangePersonSelected += OnChangePersonSelected;
		}
		
		private void MakeLoadingPicture()
		{
			_loadingPicture = Properties.Resources.loading;
		}
		
		private void OnChangePersonSelected(Person person)
		{
			Rg = person.Rg;
			MaritalStatus = person.MaritalStatus;
			// Must come before CalculateAge, which reads the new birth date text.
			BirthDate = person.BirthDate;
			CalculateAge();
			Cpf = person.Cpf;
			FingerPrintsCount = person.FingerPrintsCount;
			// Setting PersonId starts the photo reload for this person.
			PersonId = person.Id;
			Gender = person.Gender;
			UpdateIcons();
		}
		
		void BtnLoadPictureClick(object sender, EventArgs e)
		{
			using (var load = new OpenFileDialog())
			{
				load.Title = "Selecione o Arquivo da Foto...";
                load.InitialDirectory = "C:\\";
                load.Filter = "Figuras PNG|*.png|Figuras JPG|*.jpg";
				if (load.ShowDialog() == DialogResult.OK)
				{
					var img = Image.FromFile(load.FileName);
					// Scales the file to the picture box size. It is saved immediately only for an
					// existing person, but OnPictureChanged is raised either way.
					ShowPersonPicture(ImageResizer(img));
					if (PersonId > 0)
					{
						SavePersonPicture(PersonId);
					}
					OnPictureChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}
		
		void BtnGetWebcamPictureClick(object sender, EventArgs e)
		{
			// The capture size 160x120 matches the picture box.
			using (var imageForm = new DlgWebCamImage2(160, 120))
			{
				if (imageForm.ShowDialog(this) == DialogResult.OK)
				{
					var picture = imageForm.ImageCaptured;
					if (picture != null)
					{
						ShowPersonPicture(ImageResizer(picture));
						if (PersonId > 0)
						{
							SavePersonPicture(PersonId);
						}
						OnPictureChanged?.Invoke(this, EventArgs.Empty);
					}
				}
			}
		}
		
		Image ImageResizer(Image img)
		{
			// Stretches to the box size without keeping the aspect ratio.
			var newImage = new Bitmap(pbPicture.Width, pbPicture.Height);
			var graphics = Graphics.FromImage(newImage);
			graphics.DrawImage(img, 0, 0, pbPicture.Width, pbPicture.Height);
			return newImage;
		}
		
		void BtnRemovePictureClick(object sender, EventArgs e)
		{
			if (MessageBox.Show("Tem certeza que deseja remover a foto ?", "Foto", 
					MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				// A null image shows the avatar and disables the remove button.
				ShowPersonPicture(null);
				if (PersonId > 0)
				{
					SavePersonPicture(PersonId);
				}
			}
		}

		public virtual void ClearFields()
		{
			// Written to the field so the PersonId setter does not start a photo reload. The code
			// box is left untouched.
			_personId = -1;
			htbName.Clear();
			htbBirthDate.Clear();
			htbAge.Clear();
			htbRg.Clear();
			htbCpf.Clear();
			htbMaritalStatus.Clear();
			htbGender.Clear();
			ShowPersonPicture(null);
			FingerPrintTable = null;
			FingerPrintsCount = 0;
			UpdateIcons();
		}
		
		void FillGender()
		{
			htbGender.Items.Add(new HyperTextItem("M"));
			htbGender.Items.Add(new HyperTextItem("F"));
		}
		
		void FillMaritalStatus()
		{
			htbMaritalStatus.Items.Add(new HyperTextItem("Solteiro(a)"));
			htbMaritalStatus.Items.Add(new HyperTextItem("Casado(a)"));
			htbMaritalStatus.Items.Add(new HyperTextItem("Divorciado(a)"));
			htbMaritalStatus.Items.Add(new HyperTextItem("Viúvo(a)"));
		}
		
		protected void ShowPersonPicture(Image img)
		{
			// Builds a fresh bitmap the size of the box each time. _hasPicture and the remove
			// button follow whether a real image was given.
			var newImage = new Bitmap(pbPicture.Width, pbPicture.Height);
			var graphics = Graphics.FromImage(newImage);
			if (img != null)
			{
				graphics.DrawImage(img, 0, 0, pbPicture.Width, pbPicture.Height);
				btnRemovePicture.Enabled = true;
				_hasPicture = true;
			}
			else
			{
				graphics.DrawImage(Properties.Resources.avatar, 0, 0, pbPicture.Width, pbPicture.Height);
				btnRemovePicture.Enabled = false;
				_hasPicture = false;
			}
			pbPicture.Image = newImage;
		}
		
		void HtbBirthDateValidating(object sender, CancelEventArgs e)
		{
			try
			{
				// Invalid text clears both the date and the age. If AgeUtil fails, the previous
				// age stays; a conversion failure clears both.
				if (!CaldazoUtils.IsDate(htbBirthDate.Text))
				{
					htbBirthDate.Clear();
					htbAge.Clear();
					return;
				}
				var date = Convert.ToDateTime(htbBirthDate.Text);
				try
				{
					var age = new AgeUtil(date);
					htbAge.Text = string.Format("{0}", age.Years);
				}
				catch (Exception)
				{
				}
			}
			catch (Exception)
			{
				htbBirthDate.Clear();
				htbAge.Clear();
			}
		}
		
		public void CalculateAge()
		{
			// The event args are never read, so passing null is harmless.
			HtbBirthDateValidating(this, null);
		}
		
		void BtnGetFingerPrintClick(object sender, EventArgs e)
		{
			// Fetches the table for PersonId only once. The dialog then edits this same table in
			// place.
			if (FingerPrintTable == null)
			{
				FingerPrintTable = PersonFingerPrint.SelectByPersonToGridView(PersonId).Tables[0];
			}
			var fingerDlg = new DlgFingerPrint {Table = FingerPrintTable};
			fingerDlg.ShowDialog();
			// An existing person is saved now, and the table is dropped so the next click rereads
			// it. For a new person the edited table is kept for a later SaveFingerPrints.
			if (PersonId > 0)
			{
				SaveFingerPrints(PersonId);
				FingerPrintTable = null;
			}
			FingerPrintsCount = fingerDlg.FingerPrintCounts;
			UpdateIcons();
		}
		
		public void UpdateIcons()
		{
			// Green when at least one fingerprint is recorded, red otherwise.
			btnGetFingerPrint.Image = (FingerPrintsCount > 0) ?Properties.Resources.fingerprint_green_20 : Properties.Resources.fingerprint_red_20 ; 
		}
		
		public void SavePersonPicture(long personId)
		{
			// An Id above 0 means a stored picture row exists and is updated; otherwise a new row
			// is inserted for this person.
			var picture = PersonPicture.SelectByPerson(personId);
			picture.Picture = Picture;
            if (picture.Id > 0)
            {
                    picture.Update();
            }
            else
            {
                    picture.PersonId = personId;
                    picture.Insert();
            }
		}
		
		public void SaveFingerPrints(long personId)
		{
			// Without permission it warns and returns before touching the database or the device.
			if (!PersonUtil.CurrentUserCanChangeBiometrics(personId))
			{
				MessageBox.Show(string.Format(
				                	"As alterações de biometria não serão salvas, pois {0} é uma pessoa " +
				                	"que possui acesso ao sistema e é necessário que um usuário com permissão " +
				                	"de alterações cadastrais se logue no sistema para alterar suas digitais.",
				                	htbName.Text), "Alerta", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			
			if (FingerPrintTable != null)
			{
				foreach (DataRow row in FingerPrintTable.Rows)
				{
					// A stored row marked removed is deleted from the database and the device. A
					// new row not marked removed is inserted. New rows that were removed, and
					// stored rows that were kept, are skipped.
					if (Convert.ToInt64(row["id"]) > 0 && Convert.ToInt16(row["removed"]) == 1)
					{
						var fingerToRemove = new PersonFingerPrint(Convert.ToInt64(row["id"]));
						fingerToRemove.Delete();
						// Remove from device
						SingletonPattern<Devices>.Instance.Manager.FingerPrintRemove(new Caldazo.Academy.Lib.Util.FingerPrint(fingerToRemove));
					}
					else if (Convert.ToInt64(row["id"]) <= 0 && Convert.ToInt16(row["removed"]) == 0)
					{
						var finger = row["TEMPLATE"] as byte[];
						var fingerPrint = new PersonFingerPrint {
							PersonId = personId, 
							Finger = Convert.ToInt16(row["finger"]),
							TemplateType = Convert.ToInt16(row["template_type"]),
							Template = finger
						};
						fingerPrint.Insert();
					}
				}
			}
			//Reload Fingers in device
			PersonUtil.ReloadFingerPrints(personId);
		}

		void HtbNameSelectionChanged(object sender, EventArgs e)
		{
			
		}

		void LnkPupilCodeGenerateLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			htbCode.ClearSelection();
			htbCode.Text = GetFreeCode().ToString(CultureInfo.InvariantCulture);
			htbCode.Focus();
		}

		public virtual long GetFreeCode()
		{
			// The base value comes from the application registry's InitialPupilCode. Subclasses
			// may override this.
			return Person.GetFreeCode(SingletonPattern<AppRegistry>.Instance.InitialPupilCode);
		}

		void HtbCodeSelectionChanged(object sender, EventArgs e)
		{
			if (PersonFindOn)
			{
				var idKurupi = htbCode.SelectedValue;
				// A selected value that cannot be converted becomes id 0.
				var id = DataConvert.ToInt64(idKurupi, 0);
				ChangePersonSelected?.Invoke(new Person(id));
			}
		}

		void HtbNameValidated(object sender, EventArgs e)
		{
			if (PersonFindOn)
			{
				htbCode.ClearSelection();
				htbCode.Clear();
				// Doubles single quotes, so a'b becomes a''b in the query, and null text becomes
				// an empty name.
				htbCode.QuerySQL = string.Format("select id,code from person where name = '{0}'", (htbName.Text ?? string.Empty).Replace("'", "''"));
			}
		}
		
		public bool HasPicture()
		{
			return _hasPicture;
		}

		#region Designer
        private IContainer components;
        
        /// <summary>
        /// Disposes the designer component container, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
        
		/// <summary>
		/// Designer layout. The code box starts with a query for an empty name, which
		/// HtbNameValidated replaces.
		/// </summary>
		void InitializeComponent()
		{
			this.label4 = new System.Windows.Forms.Label();
			this.htbGender = new TalnoZa.HyperTextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.htbCpf = new TalnoZa.HyperTextBox();
			this.htbRg = new TalnoZa.HyperTextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.htbMaritalStatus = new TalnoZa.HyperTextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.btnRemovePicture = new System.Windows.Forms.Button();
			this.htbName = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.htbBirthDate = new TalnoZa.HyperTextBox();
			this.htbAge = new TalnoZa.HyperTextBox();
			this.lblAge = new System.Windows.Forms.Label();
			this.btnGetFingerPrint = new System.Windows.Forms.Button();
			this.btnGetWebcamPicture = new System.Windows.Forms.Button();
			this.btnLoadPicture = new System.Windows.Forms.Button();
			this.pbPicture = new System.Windows.Forms.PictureBox();
			this.lblCode = new System.Windows.Forms.Label();
			this.htbCode = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
			this.lnkPupilCodeGenerate = new System.Windows.Forms.LinkLabel();
			this.kurupiTextItem1 = new TalnoZa.KurupiText.KurupiTextItem();
			((System.ComponentModel.ISupportInitialize)(this.pbPicture)).BeginInit();
			this.SuspendLayout();
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new System.Drawing.Point(466, 10);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(104, 13);
			this.label4.TabIndex = 78;
			this.label4.Text = "Data Nascimento";
			// 
			// htbGender
			// 
			this.htbGender.Blocked = true;
			this.htbGender.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
			this.htbGender.DontProcessValidating = false;
			this.htbGender.DontValidate = false;
			this.htbGender.IsDigits = false;
			this.htbGender.IsDropDown = true;
			this.htbGender.Location = new System.Drawing.Point(183, 104);
			this.htbGender.MaxTextLength = 2147483647;
			this.htbGender.Name = "htbGender";
			this.htbGender.SelectedItem = null;
			this.htbGender.ShowPopDown = true;
			this.htbGender.Size = new System.Drawing.Size(36, 20);
			this.htbGender.TabIndex = 3;
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(323, 49);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(27, 13);
			this.label19.TabIndex = 72;
			this.label19.Text = "CPF";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(180, 88);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(35, 13);
			this.label3.TabIndex = 75;
			this.label3.Text = "Sexo";
			// 
			// htbCpf
			// 
			this.htbCpf.Blocked = false;
			this.htbCpf.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
			this.htbCpf.DontProcessValidating = false;
			this.htbCpf.DontValidate = false;
			this.htbCpf.IsDigits = false;
			this.htbCpf.IsDropDown = false;
			this.htbCpf.Location = new System.Drawing.Point(326, 65);
			this.htbCpf.Mask = "000,000,000-00";
			this.htbCpf.MaxTextLength = 2147483647;
			this.htbCpf.Name = "htbCpf";
			this.htbCpf.SelectedItem = null;
			this.htbCpf.ShowPopDown = false;
			this.htbCpf.Size = new System.Drawing.Size(137, 20);
			this.htbCpf.TabIndex = 5;
			// 
			// htbRg
			// 
			this.htbRg.Blocked = false;
			this.htbRg.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
			this.htbRg.DontProcessValidating = false;
			this.htbRg.DontValidate = false;
			this.htbRg.IsDigits = false;
			this.htbRg.IsDropDown = false;
			this.htbRg.Location = new System.Drawing.Point(183, 65);
			this.htbRg.MaxTextLength = 2147483647;
			this.htbRg.Name = "htbRg";
			this.htbRg.SelectedItem = null;
			this.htbRg.ShowPopDown = false;
			this.htbRg.Size = new System.Drawing.Size(137, 20);
			this.htbRg.TabIndex = 4;
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label15.Location = new System.Drawing.Point(466, 49);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(62, 13);
			this.label15.TabIndex = 70;
			this.label15.Text = "Estado Civil";
			// 
			// htbMaritalStatus
			// 
			this.htbMaritalStatus.Blocked = true;
			this.htbMaritalStatus.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
			this.htbMaritalStatus.DontProcessValidating = false;
			this.htbMaritalStatus.DontValidate = false;
			this.htbMaritalStatus.IsDigits = false;
			this.htbMaritalStatus.IsDropDown = true;
			this.htbMaritalStatus.Location = new System.Drawing.Point(469, 65);
			this.htbMaritalStatus.MaxTextLength = 2147483647;
			this.htbMaritalStatus.Name = "htbMaritalStatus";
			this.htbMaritalStatus.SelectedItem = null;
			this.htbMaritalStatus.ShowPopDown = true;
			this.htbMaritalStatus.Size = new System.Drawing.Size(145, 20);
			this.htbMaritalStatus.TabIndex = 6;
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(180, 49);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(23, 13);
			this.label20.TabIndex = 76;
			this.label20.Text = "RG";
			// 
			// btnRemovePicture
			// 
			this.btnRemovePicture.Location = new System.Drawing.Point(117, 131);
			this.btnRemovePicture.Name = "btnRemovePicture";
			this.btnRemovePicture.Size = new System.Drawing.Size(60, 23);
			this.btnRemovePicture.TabIndex = 11;
			this.btnRemovePicture.Text = "Remover";
			this.btnRemovePicture.UseVisualStyleBackColor = true;
			this.btnRemovePicture.Click += new System.EventHandler(this.BtnRemovePictureClick);
			// 
			// htbName
			// 
			this.htbName.Blocked = false;
			this.htbName.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
			this.htbName.DataFieldText = "name";
			this.htbName.DataFieldValue = "id";
			this.htbName.DataTable = "person";
			this.htbName.DontProcessValidating = true;
			this.htbName.DontValidate = true;
			this.htbName.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
			this.htbName.IsDigits = false;
			this.htbName.IsDropDown = true;
			this.htbName.IsFloat = false;
			this.htbName.Limit = 10;
			this.htbName.Location = new System.Drawing.Point(183, 26);
			this.htbName.MaxTextLength = 2147483647;
			this.htbName.Name = "htbName";
			this.htbName.PopupTimeout = 1000;
			this.htbName.SelectedItem = null;
			this.htbName.ShowPopDown = false;
			this.htbName.ShowPopupOnEnter = false;
			this.htbName.Size = new System.Drawing.Size(193, 20);
			this.htbName.TabIndex = 1;
			this.htbName.UseItemsAsHeader = false;
			this.htbName.SelectionChanged += new System.EventHandler(this.HtbNameSelectionChanged);
			this.htbName.Validated += new System.EventHandler(this.HtbNameValidated);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(180, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(39, 13);
			this.label1.TabIndex = 83;
			this.label1.Text = "Nome";
			// 
			// htbBirthDate
			// 
			this.htbBirthDate.Blocked = false;
			this.htbBirthDate.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
			this.htbBirthDate.DontProcessValidating = false;
			this.htbBirthDate.DontValidate = false;
			this.htbBirthDate.IsDigits = false;
			this.htbBirthDate.IsDropDown = false;
			this.htbBirthDate.Location = new System.Drawing.Point(469, 26);
			this.htbBirthDate.Mask = "00/00/0000";
			this.htbBirthDate.MaxTextLength = 2147483647;
			this.htbBirthDate.Name = "htbBirthDate";
			this.htbBirthDate.SelectedItem = null;
			this.htbBirthDate.ShowPopDown = false;
			this.htbBirthDate.Size = new System.Drawing.Size(101, 20);
			this.htbBirthDate.TabIndex = 84;
			this.htbBirthDate.ValidatingType = typeof(System.DateTime);
			this.htbBirthDate.Validating += new System.ComponentModel.CancelEventHandler(this.HtbBirthDateValidating);
			// 
			// htbAge
			// 
			this.htbAge.Blocked = false;
			this.htbAge.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
			this.htbAge.DontProcessValidating = false;
			this.htbAge.DontValidate = false;
			this.htbAge.IsDigits = false;
			this.htbAge.IsDropDown = false;
			this.htbAge.Location = new System.Drawing.Point(576, 26);
			this.htbAge.MaxTextLength = 2147483647;
			this.htbAge.Name = "htbAge";
			this.htbAge.ReadOnly = true;
			this.htbAge.SelectedItem = null;
			this.htbAge.ShowPopDown = true;
			this.htbAge.Size = new System.Drawing.Size(38, 20);
			this.htbAge.TabIndex = 85;
			this.htbAge.TabStop = false;
			// 
			// lblAge
			// 
			this.lblAge.AutoSize = true;
			this.lblAge.Location = new System.Drawing.Point(573, 10);
			this.lblAge.Name = "lblAge";
			this.lblAge.Size = new System.Drawing.Size(34, 13);
			this.lblAge.TabIndex = 86;
			this.lblAge.Text = "Idade";
			// 
			// btnGetFingerPrint
			// 
			this.btnGetFingerPrint.Image = global::Caldazo.Academy.Lib.Properties.Resources.fingerprint_green_20;
			this.btnGetFingerPrint.Location = new System.Drawing.Point(17, 130);
			this.btnGetFingerPrint.Name = "btnGetFingerPrint";
			this.btnGetFingerPrint.Size = new System.Drawing.Size(25, 25);
			this.btnGetFingerPrint.TabIndex = 87;
			this.btnGetFingerPrint.UseVisualStyleBackColor = true;
			this.btnGetFingerPrint.Click += new System.EventHandler(this.BtnGetFingerPrintClick);
			// 
			// btnGetWebcamPicture
			// 
			this.btnGetWebcamPicture.Image = global::Caldazo.Academy.Lib.Properties.Resources.webcam_20;
			this.btnGetWebcamPicture.Location = new System.Drawing.Point(55, 130);
			this.btnGetWebcamPicture.Name = "btnGetWebcamPicture";
			this.btnGetWebcamPicture.Size = new System.Drawing.Size(25, 25);
			this.btnGetWebcamPicture.TabIndex = 9;
			this.btnGetWebcamPicture.UseVisualStyleBackColor = true;
			this.btnGetWebcamPicture.Click += new System.EventHandler(this.BtnGetWebcamPictureClick);
			// 
			// btnLoadPicture
			// 
			this.btnLoadPicture.Image = global::Caldazo.Academy.Lib.Properties.Resources.folder_20;
			this.btnLoadPicture.Location = new System.Drawing.Point(86, 130);
			this.btnLoadPicture.Name = "btnLoadPicture";
			this.btnLoadPicture.Size = new System.Drawing.Size(25, 25);
			this.btnLoadPicture.TabIndex = 10;
			this.btnLoadPicture.UseVisualStyleBackColor = true;
			this.btnLoadPicture.Click += new System.EventHandler(this.BtnLoadPictureClick);
			// 
			// pbPicture
			// 
			this.pbPicture.BackColor = System.Drawing.Color.White;
			this.pbPicture.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pbPicture.InitialImage = global::Caldazo.Academy.Lib.Properties.Resources.loading;
			this.pbPicture.Location = new System.Drawing.Point(17, 10);
			this.pbPicture.Name = "pbPicture";
			this.pbPicture.Size = new System.Drawing.Size(160, 120);
			this.pbPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pbPicture.TabIndex = 77;
			this.pbPicture.TabStop = false;
			// 
			// lblCode
			// 
			this.lblCode.AutoSize = true;
			this.lblCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCode.Location = new System.Drawing.Point(379, 10);
			this.lblCode.Name = "lblCode";
			this.lblCode.Size = new System.Drawing.Size(46, 13);
			this.lblCode.TabIndex = 103;
			this.lblCode.Text = "Código";
			// 
			// htbCode
			// 
			this.htbCode.Blocked = false;
			this.htbCode.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
			this.htbCode.DataFieldOrderBy = "";
			this.htbCode.DataFieldText = "code";
			this.htbCode.DataFieldValue = "id";
			this.htbCode.DontProcessValidating = true;
			this.htbCode.DontValidate = true;
			this.htbCode.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
			this.htbCode.IsDigits = false;
			this.htbCode.IsDropDown = true;
			this.htbCode.IsFloat = false;
			this.htbCode.Limit = 10;
			this.htbCode.Location = new System.Drawing.Point(382, 26);
			this.htbCode.MaxTextLength = 2147483647;
			this.htbCode.Name = "htbCode";
			this.htbCode.PopupTimeout = 1000;
			this.htbCode.QuerySQL = "select id,code from person where name = \'\'";
			this.htbCode.SelectedItem = null;
			this.htbCode.ShowPopDown = false;
			this.htbCode.ShowPopupOnEnter = true;
			this.htbCode.Size = new System.Drawing.Size(74, 20);
			this.htbCode.TabIndex = 101;
			this.htbCode.UseItemsAsHeader = true;
			this.htbCode.SelectionChanged += new System.EventHandler(this.HtbCodeSelectionChanged);
			// 
			// lnkPupilCodeGenerate
			// 
			this.lnkPupilCodeGenerate.AutoSize = true;
			this.lnkPupilCodeGenerate.Location = new System.Drawing.Point(427, 10);
			this.lnkPupilCodeGenerate.Name = "lnkPupilCodeGenerate";
			this.lnkPupilCodeGenerate.Size = new System.Drawing.Size(33, 13);
			this.lnkPupilCodeGenerate.TabIndex = 102;
			this.lnkPupilCodeGenerate.TabStop = true;
			this.lnkPupilCodeGenerate.Text = "Gerar";
			this.lnkPupilCodeGenerate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LnkPupilCodeGenerateLinkClicked);
			// 
			// PersonInfoUserControl
			// 
			this.Controls.Add(this.lblCode);
			this.Controls.Add(this.htbCode);
			this.Controls.Add(this.lnkPupilCodeGenerate);
			this.Controls.Add(this.btnGetFingerPrint);
			this.Controls.Add(this.lblAge);
			this.Controls.Add(this.htbAge);
			this.Controls.Add(this.htbBirthDate);
			this.Controls.Add(this.htbName);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnGetWebcamPicture);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.htbGender);
			this.Controls.Add(this.label19);
			this.Controls.Add(this.htbCpf);
			this.Controls.Add(this.htbRg);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.htbMaritalStatus);
			this.Controls.Add(this.label20);
			this.Controls.Add(this.btnRemovePicture);
			this.Controls.Add(this.btnLoadPicture);
			this.Controls.Add(this.pbPicture);
			this.Name = "PersonInfoUserControl";
			this.Size = new System.Drawing.Size(625, 170);
			((System.ComponentModel.ISupportInitialize)(this.pbPicture)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
