using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Controls
{
    /// <summary>
    /// "Dispositivos Móveis" tab of the pupil: the view of PupilMobileInfoController (sync state,
    /// last training and profile syncs, forcing the trainings to be sent again).
    /// </summary>
    public class PupilMobileInfoUserControl : UserControl, IPupilMobileInfoView
    {
        private readonly PupilMobileInfoController _controller;

        public PupilMobileInfoUserControl()
        {
            InitializeComponent();
            // The controller is created after InitializeComponent, so the labels and buttons that
            // the view's setters write to already exist when it receives this view.
            _controller = new PupilMobileInfoController(this);
        }

        /// <summary>
        /// Raised with this control as sender when the matching button is clicked. With no handler
        /// attached, a click does nothing.
        /// </summary>
        public event EventHandler ForceTrainingSync;
        public event EventHandler ForceProfileSync;

        /// <summary>
        /// A model for the person, not loaded yet; the caller loads it (off the UI thread) and
        /// hands it to LoadModel.
        /// </summary>
        public PupilMobileInfoModel LoadFromPersonId(long personId)
        {
            return new PupilMobileInfoModel(personId);
        }

        public void LoadModel(PupilMobileInfoModel model)
        {
            _controller.LoadModel(model);
        }

        /// <summary>
        /// These properties are write-only, and each one just sets its label's text. Nothing is
        /// kept besides what the label shows.
        /// </summary>
        public string StateText { set { lblState.Text = value; } }
        public string TrainingSyncDateText { set { lblTrainingDate.Text = value; } }
        public string TrainingSyncDateFromNowText { set { lblTrainingFromNow.Text = value; } }
        public string TrainingSyncDateWeekdayText { set { lblTrainingWeekday.Text = value; } }
        public string ProfileSyncDateText { set { lblProfileDate.Text = value; } }
        public string ProfileSyncDateFromNowText { set { lblProfileFromNow.Text = value; } }
        public string ProfileSyncDateWeekdayText { set { lblProfileWeekday.Text = value; } }

        /// <summary>
        /// The enabled state is read back from the button itself, so the button is the only place
        /// it is stored.
        /// </summary>
        public bool ForceTrainingToSyncEnabled
        {
            get { return btForceTraining.Enabled; }
            set { btForceTraining.Enabled = value; }
        }

        public bool ForceProfileToSyncEnabled
        {
            get { return btForceProfile.Enabled; }
            set { btForceProfile.Enabled = value; }
        }

        public void ShowMessage(string message)
        {
            MessageBox.Show(this, message, "Dispositivos Móveis", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btForceTraining_Click(object sender, EventArgs e)
        {
            ForceTrainingSync?.Invoke(this, EventArgs.Empty);
        }

        private void btForceProfile_Click(object sender, EventArgs e)
        {
            ForceProfileSync?.Invoke(this, EventArgs.Empty);
        }

        #region Component Designer generated code

        private IContainer components = null;
        private Label lblStateTitle;
        private Label lblState;
        private Label lblTrainingTitle;
        private Label lblTrainingDate;
        private Label lblTrainingFromNow;
        private Label lblTrainingWeekday;
        private Label lblProfileTitle;
        private Label lblProfileDate;
        private Label lblProfileFromNow;
        private Label lblProfileWeekday;
        private Button btForceTraining;
        private Button btForceProfile;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The control created the controller, so it disposes it here. The null checks let
                // Dispose run even if construction failed before these fields were set.
                _controller?.Dispose();
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        private static Label NewLabel(string name, string text, int x, int y, bool bold = false)
        {
            return new Label
            {
                AutoSize = true,
                Location = new Point(x, y),
                Name = name,
                Text = text,
                Font = bold ? new Font("Tahoma", 8.25F, FontStyle.Bold) : new Font("Tahoma", 8.25F)
            };
        }

        private void InitializeComponent()
        {
            this.lblStateTitle = NewLabel("lblStateTitle", "Situação:", 17, 10, true);
            this.lblState = NewLabel("lblState", "", 120, 10);
            this.lblTrainingTitle = NewLabel("lblTrainingTitle", "Últimos treinos enviados:", 17, 40, true);
            this.lblTrainingDate = NewLabel("lblTrainingDate", "", 180, 40);
            this.lblTrainingFromNow = NewLabel("lblTrainingFromNow", "", 180, 56);
            this.lblTrainingWeekday = NewLabel("lblTrainingWeekday", "", 180, 72);
            this.lblProfileTitle = NewLabel("lblProfileTitle", "Último cadastro enviado:", 17, 100, true);
            this.lblProfileDate = NewLabel("lblProfileDate", "", 180, 100);
            this.lblProfileFromNow = NewLabel("lblProfileFromNow", "", 180, 116);
            this.lblProfileWeekday = NewLabel("lblProfileWeekday", "", 180, 132);
            this.btForceTraining = new Button();
            this.btForceProfile = new Button();
            this.SuspendLayout();
            // 
            // btForceTraining
            // 
            this.btForceTraining.Location = new Point(420, 36);
            this.btForceTraining.Name = "btForceTraining";
            this.btForceTraining.Size = new Size(180, 23);
            this.btForceTraining.TabIndex = 0;
            this.btForceTraining.Text = "Enviar treinos novamente";
            this.btForceTraining.UseVisualStyleBackColor = true;
            this.btForceTraining.Click += new EventHandler(this.btForceTraining_Click);
            // 
            // btForceProfile
            // 
            this.btForceProfile.Location = new Point(420, 96);
            this.btForceProfile.Name = "btForceProfile";
            this.btForceProfile.Size = new Size(180, 23);
            this.btForceProfile.TabIndex = 1;
            this.btForceProfile.Text = "Enviar cadastro novamente";
            this.btForceProfile.UseVisualStyleBackColor = true;
            this.btForceProfile.Click += new EventHandler(this.btForceProfile_Click);
            // 
            // PupilMobileInfoUserControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Controls.AddRange(new Control[] { lblStateTitle, lblState, lblTrainingTitle, lblTrainingDate, lblTrainingFromNow, lblTrainingWeekday,
                                                   lblProfileTitle, lblProfileDate, lblProfileFromNow, lblProfileWeekday, btForceTraining, btForceProfile });
            this.Name = "PupilMobileInfoUserControl";
            this.Size = new Size(620, 189);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
