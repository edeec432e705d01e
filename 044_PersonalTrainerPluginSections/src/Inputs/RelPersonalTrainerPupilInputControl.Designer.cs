using TalnoZa.KurupiText.Data.TextBox;
namespace PersonalTrainerPlugin.Sections.Inputs
{
    partial class RelPersonalTrainerPupilInputControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.ktbPupil = new QueryKurupiTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.ktbPupil);
            this.pnlUserArea.Controls.Add(this.label1);
            this.pnlUserArea.Size = new System.Drawing.Size(620, 65);
            this.pnlUserArea.TabIndex = 0;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 65);
            this.pnlButtons.TabIndex = 3;
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 94);
            this.msgCtrl.TabIndex = 1;
            // 
            // ktbPupil
            // 
            this.ktbPupil.Blocked = true;
            this.ktbPupil.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbPupil.DataFieldOrderBy = "";
            this.ktbPupil.DataFieldText = "p.name";
            this.ktbPupil.DataFieldValue = "pup.ID";
            this.ktbPupil.DontProcessValidating = false;
            this.ktbPupil.DontValidate = false;
            this.ktbPupil.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbPupil.IsDigits = false;
            this.ktbPupil.IsDropDown = false;
            this.ktbPupil.IsFloat = false;
            this.ktbPupil.Limit = 10;
            this.ktbPupil.Location = new System.Drawing.Point(18, 32);
            this.ktbPupil.MaxTextLength = 2147483647;
            this.ktbPupil.Name = "ktbPupil";
            this.ktbPupil.PopupTimeout = 1000;
            this.ktbPupil.QuerySQL = "Select p.name,pup.id from pupil pup inner join person p on p.id=pup.person_id";
            this.ktbPupil.SelectedItem = null;
            this.ktbPupil.ShowPopDown = true;
            this.ktbPupil.ShowPopupOnEnter = true;
            this.ktbPupil.Size = new System.Drawing.Size(580, 20);
            this.ktbPupil.TabIndex = 102;
            this.ktbPupil.UseItemsAsHeader = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 101;
            this.label1.Text = "Nome:";
            // 
            // RelPersonalTrainerPupilInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "RelPersonalTrainerPupilInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(620, 122);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private QueryKurupiTextBox ktbPupil;



    }
}
