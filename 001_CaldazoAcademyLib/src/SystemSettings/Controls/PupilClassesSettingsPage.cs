/*
 * Settings page that shows three pupil-class receipt options as checkboxes, each mirrored to a
 * boolean on the shared AppRegistry.Instance. The constructor builds the controls and then loads
 * the stored values into them. FlushInformation later writes the checkbox states back to the
 * registry when the host calls it.
 */
using System.ComponentModel;
using System.Windows.Forms;

using TalnoZa.Patterns;
using Caldazo.Academy.Lib.RegistryData;

namespace Caldazo.Academy.Lib.SystemSettings.Controls
{
    [SettingsPage("Turmas", "Configurações da Turmas", SettingsPageAttribute.Order.SixthOrder)]
    public class PupilClassesSettingsPage : SettingsPageUserControl
    {
        IContainer components = null;
        private CheckBox chkPrintExtraClasses;
        private ControlsLib.Video.VideoLink videoLink1;
        private System.Windows.Forms.CheckBox chkPrintReserveClasses;
        private System.Windows.Forms.CheckBox chkShowPupilClassData;
        #region CONSTRUCTOR(S)

        public PupilClassesSettingsPage()
		{
			// Must run first, because the checkboxes are created here and the fields are null
			// before this call.
			InitializeComponent();
			InitializeHyperTextBoxes();
            InitialLoad();
		}

		private void InitializeHyperTextBoxes()
		{
            // Replaces the checked-by-default state set by the designer with the stored registry
            // values.
            chkPrintExtraClasses.Checked = AppRegistry.Instance.PrintExtraClasses;
            chkPrintReserveClasses.Checked = AppRegistry.Instance.PrintReserveClasses;
            chkShowPupilClassData.Checked = AppRegistry.Instance.PrintPupilClassData;
		}

		#endregion CONSTRUCTOR(S)

		#region METHOD(S)

		public override bool ValidateFields()
		{
			// No checks are needed, since any checkbox state is a valid boolean setting.
			return true;
		}

		public override void FlushInformation()
		{
            // Each checkbox goes back to the property it was loaded from, so chkShowPupilClassData
            // pairs with PrintPupilClassData.
            AppRegistry.Instance.PrintExtraClasses = chkPrintExtraClasses.Checked;
            AppRegistry.Instance.PrintReserveClasses = chkPrintReserveClasses.Checked;
            AppRegistry.Instance.PrintPupilClassData = chkShowPupilClassData.Checked;
		}

		#endregion METHOD(S)

        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The components field is null unless something assigns it, so this check avoids a
            // null dereference, and base.Dispose still runs in every case.
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Altera Caption

        protected void InitialLoad()
        {
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkPrintExtraClasses = new System.Windows.Forms.CheckBox();
            this.videoLink1 = new ControlsLib.Video.VideoLink();
            this.chkPrintReserveClasses = new System.Windows.Forms.CheckBox();
            this.chkShowPupilClassData = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // chkPrintExtraClasses
            // 
            this.chkPrintExtraClasses.AutoSize = true;
            this.chkPrintExtraClasses.Checked = true;
            this.chkPrintExtraClasses.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPrintExtraClasses.Location = new System.Drawing.Point(34, 37);
            this.chkPrintExtraClasses.Name = "chkPrintExtraClasses";
            this.chkPrintExtraClasses.Size = new System.Drawing.Size(176, 17);
            this.chkPrintExtraClasses.TabIndex = 8;
            this.chkPrintExtraClasses.Text = "Imprimir recibos para reposições";
            this.chkPrintExtraClasses.UseVisualStyleBackColor = true;
            // 
            // videoLink1
            // 
            this.videoLink1.Location = new System.Drawing.Point(476, 4);
            this.videoLink1.Name = "videoLink1";
            this.videoLink1.Size = new System.Drawing.Size(23, 19);
            this.videoLink1.TabIndex = 28;
            this.videoLink1.UrlVideo = "https://www.youtube.com/watch?v=MnBH2sFhHwk";
            // 
            // chkPrintReserveClasses
            // 
            this.chkPrintReserveClasses.AutoSize = true;
            this.chkPrintReserveClasses.Checked = true;
            this.chkPrintReserveClasses.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPrintReserveClasses.Location = new System.Drawing.Point(34, 60);
            this.chkPrintReserveClasses.Name = "chkPrintReserveClasses";
            this.chkPrintReserveClasses.Size = new System.Drawing.Size(298, 17);
            this.chkPrintReserveClasses.TabIndex = 29;
            this.chkPrintReserveClasses.Text = "Imprimir recibos para aulas reservadas programaticamente";
            this.chkPrintReserveClasses.UseVisualStyleBackColor = true;
            // 
            // chkShowPupilClassData
            // 
            this.chkShowPupilClassData.AutoSize = true;
            this.chkShowPupilClassData.Checked = true;
            this.chkShowPupilClassData.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowPupilClassData.Location = new System.Drawing.Point(34, 83);
            this.chkShowPupilClassData.Name = "chkShowPupilClassData";
            this.chkShowPupilClassData.Size = new System.Drawing.Size(385, 17);
            this.chkShowPupilClassData.TabIndex = 30;
            this.chkShowPupilClassData.Text = "Mostrar dados das turmas dos alunos nos recibos de Aula Extra/Reposições";
            this.chkShowPupilClassData.UseVisualStyleBackColor = true;
            // 
            // PupilClassesSettingsPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkShowPupilClassData);
            this.Controls.Add(this.chkPrintReserveClasses);
            this.Controls.Add(this.videoLink1);
            this.Controls.Add(this.chkPrintExtraClasses);
            this.Name = "PupilClassesSettingsPage";
            this.Size = new System.Drawing.Size(617, 488);
            this.Controls.SetChildIndex(this.chkPrintExtraClasses, 0);
            this.Controls.SetChildIndex(this.videoLink1, 0);
            this.Controls.SetChildIndex(this.chkPrintReserveClasses, 0);
            this.Controls.SetChildIndex(this.chkShowPupilClassData, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


    }
}
