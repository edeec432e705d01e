using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Dialogs
{
    /// <summary>
    /// Picks the trainings of a workout sheet to print: the checked ones (TrainningIds), or every
    /// training of the sheet (PrintAllTrains), which the callers then read again from the
    /// database.
    /// </summary>
    public class DlgSelectTrainning : Form
    {
        private readonly long _ficheId;

        private IContainer components = null;
        private Label lblDescription;
        private CheckedListBox clbTrainings;
        private CheckBox chkPrintAll;
        private Panel pnlButtons;
        private Button btOK;
        private Button btCancel;

        public DlgSelectTrainning(long ficheId)
        {
            _ficheId = ficheId;
            InitializeComponent();
            // This must follow InitializeComponent, since clbTrainings is created there.
            LoadTrainings();
        }

        /// <summary>
        /// Ids of the checked trainings, in the sheet's order.
        /// </summary>
        public long[] TrainningIds
        {
            // This still returns whatever is checked when PrintAllTrains is true, because that box
            // only disables the list and leaves the checks in place. An unchecked or empty list
            // gives an empty array.
            get { return clbTrainings.CheckedItems.Cast<TrainingItem>().Select(item => item.Id).ToArray(); }
        }

        public bool PrintAllTrains
        {
            get { return chkPrintAll.Checked; }
        }

        private void LoadTrainings()
        {
            // Trainings are added unchecked, in the order GetFromFiche returns them. A sheet with
            // no trainings leaves the list empty.
            foreach (var training in Training.GetFromFiche(_ficheId))
                clbTrainings.Items.Add(new TrainingItem { Id = training.Id, Name = training.Name }, false);
        }

        private void chkPrintAll_CheckedChanged(object sender, EventArgs e)
        {
            clbTrainings.Enabled = !chkPrintAll.Checked;
        }

        private class TrainingItem
        {
            public long Id { get; set; }
            public string Name { get; set; }

            public override string ToString()
            {
                // This is the text shown in the list. For example, Name "A" is displayed as
                // "Treino A".
                return "Treino " + Name;
            }
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblDescription = new Label();
            this.clbTrainings = new CheckedListBox();
            this.chkPrintAll = new CheckBox();
            this.pnlButtons = new Panel();
            this.btOK = new Button();
            this.btCancel = new Button();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new Point(12, 12);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.TabIndex = 0;
            this.lblDescription.Text = "Selecione os treinos que deseja imprimir:";
            // 
            // clbTrainings
            // 
            this.clbTrainings.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.clbTrainings.CheckOnClick = true;
            this.clbTrainings.Location = new Point(12, 32);
            this.clbTrainings.Name = "clbTrainings";
            this.clbTrainings.Size = new Size(296, 154);
            this.clbTrainings.TabIndex = 1;
            // 
            // chkPrintAll
            // 
            this.chkPrintAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.chkPrintAll.AutoSize = true;
            this.chkPrintAll.Location = new Point(12, 194);
            this.chkPrintAll.Name = "chkPrintAll";
            this.chkPrintAll.TabIndex = 2;
            this.chkPrintAll.Text = "Imprimir todos os treinos";
            this.chkPrintAll.CheckedChanged += new EventHandler(this.chkPrintAll_CheckedChanged);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btOK);
            this.pnlButtons.Controls.Add(this.btCancel);
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Location = new Point(0, 220);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new Size(320, 40);
            this.pnlButtons.TabIndex = 3;
            // 
            // btOK
            // 
            this.btOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btOK.DialogResult = DialogResult.OK;
            this.btOK.Location = new Point(152, 9);
            this.btOK.Name = "btOK";
            this.btOK.Size = new Size(75, 23);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "&Imprimir";
            this.btOK.UseVisualStyleBackColor = true;
            // 
            // btCancel
            // 
            this.btCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.btCancel.Location = new Point(233, 9);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new Size(75, 23);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "&Cancelar";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // DlgSelectTrainning
            // 
            this.AcceptButton = this.btOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new Size(320, 260);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.clbTrainings);
            this.Controls.Add(this.chkPrintAll);
            this.Controls.Add(this.pnlButtons);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgSelectTrainning";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Imprimir Treinos";
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
