/*
 * Extends the person contact panel with a business phone and with name and phone fields for both
 * parents. InitializeComponent creates and places the new labels and boxes, repositions some
 * inherited controls and renumbers the tab order. The string properties read and write the boxes'
 * Text. ClearFields empties both the inherited boxes and the new ones.
 */
namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    using Caldazo.Academy.BodyBuilderPlugin.Sections.Controls;
    using Caldazo.Academy.Lib.DataObjects;
    using Caldazo.Academy.Lib.Sections.Controls;
    using TalnoZa.KurupiText;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class PupilContactInfoUserControl : PersonContactInfoUserControl
    {
        private IContainer components;
        private Label label1;
        /// <summary>
        /// The phone boxes are declared as KurupiTextBox, but InitializeComponent creates
        /// htbBusinessPhone, htbMotherPhone and htbFatherPhone as PhoneTextBox instances.
        /// </summary>
        protected KurupiTextBox htbBusinessPhone;
        protected KurupiTextBox htbFatherName;
        private Label label5;
        private Label label2;
        protected KurupiTextBox htbMotherName;
        protected KurupiTextBox htbMotherPhone;
        protected KurupiTextBox htbFatherPhone;
        private Label label3;
        private Label label4;

        public PupilContactInfoUserControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Hands the pupil panel to the base class but, unlike the address panel, subscribes to
        /// none of its events.
        /// </summary>
        public PupilContactInfoUserControl(PupilInfoControl pupilInfoUserControl) : base(pupilInfoUserControl)
        {
            this.InitializeComponent();
        }

        public void ClearFields()
        {
            // After the base reset, the three inherited boxes (mail, phone, cellphone) and the
            // five added here are cleared explicitly. All eight boxes therefore end empty whether
            // or not the base reset covers them.
            base.ClearFields();
            this.htbMail.Clear();
            this.htbPhone.Clear();
            this.htbBusinessPhone.Clear();
            this.htbCellphone.Clear();
            this.htbMotherName.Clear();
            this.htbMotherPhone.Clear();
            this.htbFatherName.Clear();
            this.htbFatherPhone.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Tab order runs business phone (2), cellphone (3), mother name (4), mother phone (5),
        /// father name (6) and father phone (7). MaxTextLength is set to int.MaxValue. Each control
        /// is then moved to child index 0 in turn, so the last one moved (label4) ends at the front
        /// of the z-order.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.htbBusinessPhone = new PhoneTextBox();
            this.htbFatherName = new KurupiTextBox();
            this.label5 = new Label();
            this.label2 = new Label();
            this.htbMotherName = new KurupiTextBox();
            this.htbMotherPhone = new PhoneTextBox();
            this.htbFatherPhone = new PhoneTextBox();
            this.label3 = new Label();
            this.label4 = new Label();
            base.SuspendLayout();
            this.htbMail.Size = new Size(0xf7, 20);
            this.htbCellphone.TabIndex = 3;
            this.htbPhone.Location = new Point(0x111, 0x1a);
            this.label18.TabIndex = 8;
            this.label13.Location = new Point(270, 10);
            this.label13.TabIndex = 9;
            this.label16.TabIndex = 11;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(0x181, 10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x62, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Telefone Comercial";
            this.htbBusinessPhone.Blocked = false;
            this.htbBusinessPhone.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbBusinessPhone.DontProcessValidating = false;
            this.htbBusinessPhone.IsDigits = false;
            this.htbBusinessPhone.IsDropDown = false;
            this.htbBusinessPhone.Location = new Point(0x184, 0x1a);
            this.htbBusinessPhone.MaxTextLength = 0x7fffffff;
            this.htbBusinessPhone.Name = "htbBusinessPhone";
            this.htbBusinessPhone.SelectedItem = null;
            this.htbBusinessPhone.ShowPopDown = false;
            this.htbBusinessPhone.Size = new Size(0x6d, 20);
            this.htbBusinessPhone.TabIndex = 2;
            this.htbFatherName.Blocked = false;
            this.htbFatherName.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbFatherName.DontProcessValidating = false;
            this.htbFatherName.IsDigits = false;
            this.htbFatherName.IsDropDown = false;
            this.htbFatherName.Location = new Point(20, 0x68);
            this.htbFatherName.MaxTextLength = 0x7fffffff;
            this.htbFatherName.Name = "htbFatherName";
            this.htbFatherName.SelectedItem = null;
            this.htbFatherName.ShowPopDown = false;
            this.htbFatherName.Size = new Size(0x1dd, 20);
            this.htbFatherName.TabIndex = 6;
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label5.Location = new Point(0x11, 0x58);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x44, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "Nome do Pai";
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label2.Location = new Point(0x11, 0x31);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x4a, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "Nome da Mãe";
            this.htbMotherName.Blocked = false;
            this.htbMotherName.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbMotherName.DontProcessValidating = false;
            this.htbMotherName.IsDigits = false;
            this.htbMotherName.IsDropDown = false;
            this.htbMotherName.Location = new Point(20, 0x41);
            this.htbMotherName.MaxTextLength = 0x7fffffff;
            this.htbMotherName.Name = "htbMotherName";
            this.htbMotherName.SelectedItem = null;
            this.htbMotherName.ShowPopDown = false;
            this.htbMotherName.Size = new Size(0x1dd, 20);
            this.htbMotherName.TabIndex = 4;
            this.htbMotherPhone.Blocked = false;
            this.htbMotherPhone.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbMotherPhone.DontProcessValidating = false;
            this.htbMotherPhone.IsDigits = false;
            this.htbMotherPhone.IsDropDown = false;
            this.htbMotherPhone.Location = new Point(0x1f7, 0x41);
            this.htbMotherPhone.MaxTextLength = 0x7fffffff;
            this.htbMotherPhone.Name = "htbMotherPhone";
            this.htbMotherPhone.SelectedItem = null;
            this.htbMotherPhone.ShowPopDown = false;
            this.htbMotherPhone.Size = new Size(0x6f, 20);
            this.htbMotherPhone.TabIndex = 5;
            this.htbFatherPhone.Blocked = false;
            this.htbFatherPhone.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbFatherPhone.DontProcessValidating = false;
            this.htbFatherPhone.IsDigits = false;
            this.htbFatherPhone.IsDropDown = false;
            this.htbFatherPhone.Location = new Point(0x1f7, 0x68);
            this.htbFatherPhone.MaxTextLength = 0x7fffffff;
            this.htbFatherPhone.Name = "htbFatherPhone";
            this.htbFatherPhone.SelectedItem = null;
            this.htbFatherPhone.ShowPopDown = false;
            this.htbFatherPhone.Size = new Size(0x6f, 20);
            this.htbFatherPhone.TabIndex = 7;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(500, 0x58);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x68, 13);
            this.label3.TabIndex = 15;
            this.label3.Text = "Telefone de Contato";
            this.label4.AutoSize = true;
            this.label4.Location = new Point(500, 0x31);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x68, 13);
            this.label4.TabIndex = 13;
            this.label4.Text = "Telefone de Contato";
            base.Controls.Add(this.label4);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.htbFatherPhone);
            base.Controls.Add(this.htbMotherPhone);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.htbMotherName);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.htbFatherName);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.htbBusinessPhone);
            base.Name = "PupilContactInfoUserControl";
            base.Controls.SetChildIndex(this.label16, 0);
            base.Controls.SetChildIndex(this.label13, 0);
            base.Controls.SetChildIndex(this.htbPhone, 0);
            base.Controls.SetChildIndex(this.htbCellphone, 0);
            base.Controls.SetChildIndex(this.label18, 0);
            base.Controls.SetChildIndex(this.htbMail, 0);
            base.Controls.SetChildIndex(this.htbBusinessPhone, 0);
            base.Controls.SetChildIndex(this.label1, 0);
            base.Controls.SetChildIndex(this.htbFatherName, 0);
            base.Controls.SetChildIndex(this.label5, 0);
            base.Controls.SetChildIndex(this.htbMotherName, 0);
            base.Controls.SetChildIndex(this.label2, 0);
            base.Controls.SetChildIndex(this.htbMotherPhone, 0);
            base.Controls.SetChildIndex(this.htbFatherPhone, 0);
            base.Controls.SetChildIndex(this.label3, 0);
            base.Controls.SetChildIndex(this.label4, 0);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Each property reads and writes its box's Text directly, with no trimming or validation,
        /// so a setter replaces whatever the user typed.
        /// </summary>
        public string BusinessPhone
        {
            get
            {
                return this.htbBusinessPhone.Text;
            }
            set
            {
                this.htbBusinessPhone.Text = value;
            }
        }

        public string MotherName
        {
            get
            {
                return this.htbMotherName.Text;
            }
            set
            {
                this.htbMotherName.Text = value;
            }
        }

        public string MotherPhone
        {
            get
            {
                return this.htbMotherPhone.Text;
            }
            set
            {
                this.htbMotherPhone.Text = value;
            }
        }

        public string FatherName
        {
            get
            {
                return this.htbFatherName.Text;
            }
            set
            {
                this.htbFatherName.Text = value;
            }
        }

        public string FatherPhone
        {
            get
            {
                return this.htbFatherPhone.Text;
            }
            set
            {
                this.htbFatherPhone.Text = value;
            }
        }
    }
}
