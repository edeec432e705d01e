/*
 * Extends the person-details input panel with an employee status dropdown and employee-specific
 * code handling. A person selection in the base control raises ChangePersonSelected, which becomes
 * ChangeEmployeeSelected once the Employee for that person id is loaded. This control's own
 * handler then copies that employee's status into the dropdown. Code substitutes a free code when
 * the box holds no nonzero number.
 */
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.Sections.Controls;
using Bridevan.Biblioteca.DatabaseLib.Util;
using TalnoZa.KurupiText;
using TalnoZa.Patterns;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    public sealed class EmployeeInfoUserControl : PersonInfoUserControl
    {
        /// <summary>
        /// Backing delegate for ChangeEmployeeSelected; the constructor adds this control's own
        /// handler, so it is non-null once construction finishes.
        /// </summary>
        private ChangeEmployeeSelectedDelegate ChangeEmployeeSelectedInternal;

        private IContainer components;
        private Label label14;
        private KurupiTextBox htbStatus;

        public event ChangeEmployeeSelectedDelegate ChangeEmployeeSelected
        {
            add { ChangeEmployeeSelectedInternal = (ChangeEmployeeSelectedDelegate)Delegate.Combine(ChangeEmployeeSelectedInternal, value); }
            remove { ChangeEmployeeSelectedInternal = (ChangeEmployeeSelectedDelegate)Delegate.Remove(ChangeEmployeeSelectedInternal, value); }
        }

        public EmployeeInfoUserControl()
        {
            InitializeComponent();
            ShowPersonPicture(null);
            // LoadStatus fills htbStatus, which InitializeComponent creates, so it must run after
            // it.
            LoadStatus();

            {
                ChangePersonSelected += OnChangePersonSelected;
                ChangeEmployeeSelected += OnChangeEmployeeSelected;
            }
        }

        private void OnChangePersonSelected(Person person)
        {
            if (ChangeEmployeeSelectedInternal != null)
            {
                // Each person change triggers an Employee lookup by that person's id, and
                // subscribers get both the employee and the original person.
                ChangeEmployeeSelectedInternal(Employee.GetByPersonId(person.Id, null), person);
            }
        }

        private void OnChangeEmployeeSelected(Employee employee, Person person)
        {
            // Only a stored employee (Id above 0) overwrites the dropdown; otherwise the current
            // selection stays, which is Enable right after construction.
            if (employee.Id > 0)
            {
                Status = employee.Status;
            }
        }

        //***********************************************************
        public int Status
        {
            get { return DataConvert.ToInt32(htbStatus.SelectedValue, 0); }
            // Selection is by display text, so the numeric value is translated to its status name
            // first.
            set { htbStatus.SelectItemByText(Constants.StatusConst.GetNameByValue(value)); }
        }

        public long OfficeId
        {
            get
            {
                return 1;
            }
            // Musculação registers teachers only: the office stays 1 whatever a loaded row holds.
            set { }
        }

        public long Code
        {
            get
            {
                try
                {
                    // Example: an empty box, or one whose numbers give 0, yields a free code
                    // seeded from the registry's InitialEmployeeCode; "42" yields 42; an exception
                    // in either branch returns 0.
                    return (DataConvert.ToInt64(StringUtil.GetOnlyNumbers(this.htbCode.Text), 0) == 0) ? Person.GetFreeCode(SingletonPattern<AppRegistry>.Instance.InitialEmployeeCode) : Convert.ToInt64(this.htbCode.Text);
                }
                catch
                {
                    return 0;
                }
            }
            set
            {
                this.htbCode.Text = value.ToString();
            }
        }

        //***********************************************************

        private void LoadStatus()
        {
            foreach (TalnoZa.ConstantsList.NameValue nameValue in Constants.GetGeneralStatus())
            {
                htbStatus.Items.Add(new KurupiTextItem(nameValue.Name, nameValue.Value));
            }

            // Preselects Enable so a new entry starts with that status.
            htbStatus.SelectItemByText(Constants.StatusConst.GetNameByValue(Constants.Status.Enable));
        }

        public void ClearFields()
        {
            base.ClearFields();
        }
       
        private void lnkCodeGenerate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.htbCode.Text = Person.GetFreeCode(SingletonPattern<AppRegistry>.Instance.InitialEmployeeCode).ToString();
        }

        private void lnkPupilCodeGenerate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Fills the code box from the base control's GetFreeCode; InitializeComponent attaches
            // this handler to lnkPupilCodeGenerate.
            this.htbCode.Text = GetFreeCode().ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Moves and retabs inherited fields and adds the status label and dropdown. It then calls
        /// SetChildIndex(…, 0) for each control in turn, so each later call lands in front and
        /// label14 ends frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            this.label14 = new System.Windows.Forms.Label();
            this.htbStatus = new KurupiTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // btnRemovePicture
            // 
            this.btnRemovePicture.TabIndex = 8;
            // 
            // htbGender
            // 
            this.htbGender.Location = new System.Drawing.Point(576, 65);
            this.htbGender.Size = new System.Drawing.Size(38, 20);
            this.htbGender.TabIndex = 5;
            // 
            // htbCpf
            // 
            this.htbCpf.TabIndex = 3;
            // 
            // htbRg
            // 
            this.htbRg.TabIndex = 2;
            // 
            // htbMaritalStatus
            // 
            this.htbMaritalStatus.Size = new System.Drawing.Size(101, 20);
            this.htbMaritalStatus.TabIndex = 4;
            // 
            // htbName
            // 
            this.htbName.Size = new System.Drawing.Size(351, 20);
            this.htbName.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(180, 92);
            this.label4.Size = new System.Drawing.Size(89, 13);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(573, 49);
            // 
            // htbBirthDate
            // 
            this.htbBirthDate.Location = new System.Drawing.Point(183, 108);
            this.htbBirthDate.Size = new System.Drawing.Size(86, 20);
            this.htbBirthDate.TabIndex = 6;
            // 
            // lblAge
            // 
            this.lblAge.Location = new System.Drawing.Point(279, 92);
            // 
            // htbAge
            // 
            this.htbAge.Location = new System.Drawing.Point(282, 108);
            this.htbAge.TabIndex = 7;
            // 
            // htbCode
            // 
            this.htbCode.Location = new System.Drawing.Point(540, 26);
            this.htbCode.TabIndex = 1;
            // 
            // lnkPupilCodeGenerate
            // 
            this.lnkPupilCodeGenerate.Location = new System.Drawing.Point(585, 10);
            this.lnkPupilCodeGenerate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPupilCodeGenerate_LinkClicked);
            // 
            // lblCode
            // 
            this.lblCode.Location = new System.Drawing.Point(537, 10);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(323, 92);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(37, 13);
            this.label14.TabIndex = 111;
            this.label14.Text = "Status";
            // 
            // htbStatus
            // 
            this.htbStatus.Blocked = true;
            this.htbStatus.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbStatus.DontProcessValidating = false;
            this.htbStatus.DontValidate = false;
            this.htbStatus.InputType = KurupiTextBox.InputTypes.String;
            this.htbStatus.IsDigits = false;
            this.htbStatus.IsDropDown = true;
            this.htbStatus.IsFloat = false;
            this.htbStatus.Location = new System.Drawing.Point(326, 108);
            this.htbStatus.MaxTextLength = int.MaxValue;
            this.htbStatus.Name = "htbStatus";
            this.htbStatus.PopupTimeout = 1000;
            this.htbStatus.SelectedItem = null;
            this.htbStatus.ShowPopDown = true;
            this.htbStatus.ShowPopupOnEnter = true;
            this.htbStatus.Size = new System.Drawing.Size(137, 20);
            this.htbStatus.TabIndex = 9;
            this.htbStatus.UseItemsAsHeader = false;
            // 
            // EmployeeInfoUserControl
            // 
            this.Controls.Add(this.label14);
            this.Controls.Add(this.htbStatus);
            this.Name = "EmployeeInfoUserControl";
            this.Controls.SetChildIndex(this.lnkPupilCodeGenerate, 0);
            this.Controls.SetChildIndex(this.htbCode, 0);
            this.Controls.SetChildIndex(this.lblCode, 0);
            this.Controls.SetChildIndex(this.btnGetFingerPrint, 0);
            this.Controls.SetChildIndex(this.pbPicture, 0);
            this.Controls.SetChildIndex(this.btnLoadPicture, 0);
            this.Controls.SetChildIndex(this.btnRemovePicture, 0);
            this.Controls.SetChildIndex(this.label20, 0);
            this.Controls.SetChildIndex(this.htbMaritalStatus, 0);
            this.Controls.SetChildIndex(this.label15, 0);
            this.Controls.SetChildIndex(this.htbRg, 0);
            this.Controls.SetChildIndex(this.htbCpf, 0);
            this.Controls.SetChildIndex(this.label19, 0);
            this.Controls.SetChildIndex(this.htbGender, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.btnGetWebcamPicture, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.htbName, 0);
            this.Controls.SetChildIndex(this.htbBirthDate, 0);
            this.Controls.SetChildIndex(this.htbAge, 0);
            this.Controls.SetChildIndex(this.lblAge, 0);
            this.Controls.SetChildIndex(this.htbStatus, 0);
            this.Controls.SetChildIndex(this.label14, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
