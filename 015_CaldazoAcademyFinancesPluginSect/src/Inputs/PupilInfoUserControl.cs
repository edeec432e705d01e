/*
 * Extends the person details panel with pupil-only fields: comments, a read-only status box, code
 * generation and a link that asks the owning input to refresh the status. When the base panel
 * selects a person, the control looks up the pupil for that person and raises its own
 * pupil-selected event. The control handles that event itself to fill comments and status, and
 * outside code can subscribe to the same event. The status box is filled from a constants list
 * before either handler runs, and it defaults to "Prospecto".
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.Sections.Controls;
using Bridevan.Biblioteca.DatabaseLib.Util;
using TalnoZa;
using static TalnoZa.ConstantsList;
using TalnoZa.KurupiText;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.RegistryData;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs
{
    public class PupilInfoUserControl : PersonInfoUserControl
    {
        private IContainer components;
        public PupilInfoUserControl()
        {
            // Initialize runs before the handlers are attached, so the default status it sets is
            // in place before any selection arrives.
            Initialize();
            //Eventos de evento
            base.ChangePersonSelected += new ChangePersonSelectedDelegate(OnChangePersonSelected);
            // The control subscribes to its own event, so the comments and status are filled even
            // when no outside listener is attached.
            ChangePupilSelected += new ChangePupilSelectedDelegate(OnChangePupilSelected);
        }

        private void Initialize()
        {
            //Inicializar os componentes do Window Forms.
            InitializeComponent();

            // Starts with no picture shown.
            base.ShowPersonPicture(null);

            LoadPupilStatus();
        }

        #region Eventos

        /// <summary>
        /// Converts a person selection into a pupil selection. The handler attached in the
        /// constructor means the event always has at least this subscriber.
        /// </summary>
        private void OnChangePersonSelected(Person person)
        {
            if (ChangePupilSelected != null)
                ChangePupilSelected(Pupil.GetByPersonId(person.Id), person);
        }

        private void OnChangePupilSelected(Pupil pupil, Person person)
        {
            Comments = person.Comments;
            // Comments are always replaced. Status comes from an existing pupil (Id > 0); a
            // person who is not yet a pupil gets the default "Prospecto".
            if (pupil.Id > 0)
            {
                this.Status = pupil.Status;
            }
            else
            {
                htbPupilStatus.SelectItemByText("Prospecto");
            }
        }

        #endregion

        /// <summary>
        /// Carrega a combo de status
        /// </summary>
        private void LoadPupilStatus()
        {
            // Each status is added as a name/value item: the name is shown and the value is what
            // the Status getter returns.
            foreach(NameValue status in Constants.GetPupilStatus())
            {
                htbPupilStatus.Items.Add(new KurupiTextItem(status.Name, status.Value));
            }

            htbPupilStatus.SelectItemByText("Prospecto");
        }

        public event ChangePupilSelectedDelegate ChangePupilSelected;

        public string Comments
        {
            get
            {
                return htbComments.Text;
            }
            set
            {
                htbComments.Text = value;
            }
        }

        /// <summary>
        /// Converts between the status code and the combo. The getter passes 0 to DataConvert as
        /// the fallback when the selected value cannot be read. The setter picks an entry by its
        /// name, so the constant's name must match a loaded item's text.
        /// </summary>
        public int Status
        {
            get
            {
                return DataConvert.ToInt32(htbPupilStatus.SelectedValue, 0);
            }
            set
            {
                htbPupilStatus.SelectItemByText(Constants.PupilStatusConst.GetNameByValue(value));
            }
        }

        public long PupilId { get; set; }

        public void ClearFields()
        {
            // Clears the base fields, then the pupil fields; the status ends up empty rather than
            // reset to "Prospecto".
            base.ClearFields();

            htbCode.Clear();
            htbName.Clear();
            htbComments.Clear();
            htbPupilStatus.Clear();
        }

        private void OnPupilCodeGenerateLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Fills the code from Person.GetFreeCode, seeded with the initial pupil code from the
            // registry. The invariant culture keeps the number free of locale-specific formatting.
            htbCode.Text = Person.GetFreeCode(SingletonPattern<AppRegistry>.Instance.InitialPupilCode).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        private void lnkUpdateStatus_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Clicking does nothing when no owner has been set.
            if (Owner != null)
            {
               Owner.UpdatePupilStatus();
            }
        }
        #region Código gerado pelo visual Studio

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.htbComments = new System.Windows.Forms.TextBox();
            this.htbPupilStatus = new TalnoZa.KurupiText.KurupiTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lnkUpdateStatus = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // btnRemovePicture
            // 
            this.btnRemovePicture.TabIndex = 12;
            this.btnRemovePicture.TabStop = false;
            // 
            // btnLoadPicture
            // 
            this.btnLoadPicture.TabIndex = 11;
            this.btnLoadPicture.TabStop = false;
            // 
            // btnGetWebcamPicture
            // 
            this.btnGetWebcamPicture.TabIndex = 10;
            this.btnGetWebcamPicture.TabStop = false;
            // 
            // htbGender
            // 
            this.htbGender.Location = new System.Drawing.Point(307, 65);
            this.htbGender.Size = new System.Drawing.Size(38, 20);
            this.htbGender.TabIndex = 5;
            // 
            // htbCpf
            // 
            this.htbCpf.Location = new System.Drawing.Point(436, 65);
            this.htbCpf.Size = new System.Drawing.Size(85, 20);
            this.htbCpf.TabIndex = 7;
            // 
            // htbRg
            // 
            this.htbRg.Location = new System.Drawing.Point(352, 65);
            this.htbRg.Size = new System.Drawing.Size(80, 20);
            this.htbRg.TabIndex = 6;
            // 
            // htbMaritalStatus
            // 
            this.htbMaritalStatus.Location = new System.Drawing.Point(526, 65);
            this.htbMaritalStatus.Size = new System.Drawing.Size(88, 20);
            this.htbMaritalStatus.TabIndex = 8;
            // 
            // htbName
            // 
            this.htbName.Size = new System.Drawing.Size(260, 20);
            this.htbName.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(183, 49);
            this.label4.Size = new System.Drawing.Size(61, 13);
            this.label4.Text = "Data Nasc.";
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(433, 49);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(304, 49);
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(526, 49);
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(352, 49);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(183, 10);
            // 
            // htbBirthDate
            // 
            this.htbBirthDate.Location = new System.Drawing.Point(183, 65);
            this.htbBirthDate.Size = new System.Drawing.Size(74, 20);
            this.htbBirthDate.TabIndex = 3;
            // 
            // lblAge
            // 
            this.lblAge.Location = new System.Drawing.Point(260, 49);
            // 
            // htbAge
            // 
            this.htbAge.Location = new System.Drawing.Point(263, 65);
            this.htbAge.TabIndex = 4;
            // 
            // btnGetFingerPrint
            // 
            this.btnGetFingerPrint.TabIndex = 9;
            // 
            // htbCode
            // 
            this.htbCode.Location = new System.Drawing.Point(449, 26);
            this.htbCode.TabIndex = 1;
            // 
            // lnkPupilCodeGenerate
            // 
            this.lnkPupilCodeGenerate.Location = new System.Drawing.Point(494, 10);
            // 
            // lblCode
            // 
            this.lblCode.Location = new System.Drawing.Point(446, 10);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(180, 88);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 13);
            this.label2.TabIndex = 103;
            this.label2.Text = "Observações";
            // 
            // htbComments
            // 
            this.htbComments.Location = new System.Drawing.Point(183, 104);
            this.htbComments.MaxLength = 511;
            this.htbComments.Multiline = true;
            this.htbComments.Name = "htbComments";
            this.htbComments.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.htbComments.Size = new System.Drawing.Size(431, 51);
            this.htbComments.TabIndex = 9;
            // 
            // htbPupilStatus
            // 
            this.htbPupilStatus.Blocked = false;
            this.htbPupilStatus.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbPupilStatus.DontProcessValidating = false;
            this.htbPupilStatus.DontValidate = false;
            this.htbPupilStatus.EnableAsyncSearch = false;
            this.htbPupilStatus.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbPupilStatus.IsDigits = false;
            this.htbPupilStatus.IsDropDown = false;
            this.htbPupilStatus.IsFloat = false;
            this.htbPupilStatus.Location = new System.Drawing.Point(529, 26);
            this.htbPupilStatus.MaxTextLength = 2147483647;
            this.htbPupilStatus.Name = "htbPupilStatus";
            this.htbPupilStatus.PopupTimeout = 1000;
            this.htbPupilStatus.ReadOnly = true;
            this.htbPupilStatus.SelectedItem = null;
            this.htbPupilStatus.ShowPopDown = true;
            this.htbPupilStatus.ShowPopupOnEnter = true;
            this.htbPupilStatus.Size = new System.Drawing.Size(85, 20);
            this.htbPupilStatus.TabIndex = 2;
            this.htbPupilStatus.TabStop = false;
            this.htbPupilStatus.UseItemsAsHeader = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(526, 10);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(37, 13);
            this.label6.TabIndex = 105;
            this.label6.Text = "Status";
            // 
            // lnkUpdateStatus
            // 
            this.lnkUpdateStatus.AutoSize = true;
            this.lnkUpdateStatus.Location = new System.Drawing.Point(570, 10);
            this.lnkUpdateStatus.Name = "lnkUpdateStatus";
            this.lnkUpdateStatus.Size = new System.Drawing.Size(47, 13);
            this.lnkUpdateStatus.TabIndex = 106;
            this.lnkUpdateStatus.TabStop = true;
            this.lnkUpdateStatus.Text = "Atualizar";
            this.lnkUpdateStatus.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkUpdateStatus_LinkClicked);
            // 
            // PupilInfoUserControl
            // 
            this.Controls.Add(this.lnkUpdateStatus);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.htbPupilStatus);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.htbComments);
            this.Name = "PupilInfoUserControl";
            this.Size = new System.Drawing.Size(625, 166);
            this.Controls.SetChildIndex(this.lnkPupilCodeGenerate, 0);
            this.Controls.SetChildIndex(this.htbCode, 0);
            this.Controls.SetChildIndex(this.lblCode, 0);
            this.Controls.SetChildIndex(this.btnGetFingerPrint, 0);
            this.Controls.SetChildIndex(this.htbRg, 0);
            this.Controls.SetChildIndex(this.htbName, 0);
            this.Controls.SetChildIndex(this.label20, 0);
            this.Controls.SetChildIndex(this.htbMaritalStatus, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label15, 0);
            this.Controls.SetChildIndex(this.htbGender, 0);
            this.Controls.SetChildIndex(this.htbCpf, 0);
            this.Controls.SetChildIndex(this.htbComments, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label19, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.htbAge, 0);
            this.Controls.SetChildIndex(this.lblAge, 0);
            this.Controls.SetChildIndex(this.htbPupilStatus, 0);
            this.Controls.SetChildIndex(this.htbBirthDate, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.pbPicture, 0);
            this.Controls.SetChildIndex(this.btnLoadPicture, 0);
            this.Controls.SetChildIndex(this.btnRemovePicture, 0);
            this.Controls.SetChildIndex(this.btnGetWebcamPicture, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.lnkUpdateStatus, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion Código gerado pelo visual Studio

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox htbComments;
        /// <summary>
        /// Read-only and not a tab stop, so the user cannot type a status; it changes only through
        /// the Status setter or the selection handler.
        /// </summary>
        private TalnoZa.KurupiText.KurupiTextBox htbPupilStatus;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.LinkLabel lnkUpdateStatus;

        /// <summary>
        /// Host input control, assigned from outside; the update-status link calls its
        /// UpdatePupilStatus.
        /// </summary>
        public PupilDataInputControl Owner { get; set; }
    }
}
