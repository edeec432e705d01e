namespace Caldazo.Academy.Lib.SystemSettings.Controls {
    partial class PhysicalAssessmentSettingsPage {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.chkAllwaysAbdominalItem = new System.Windows.Forms.CheckBox();
            this.chkAllwaysTricepsItem = new System.Windows.Forms.CheckBox();
            this.chkPhysicalAssessmentAllwaysQuestionType = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ktbPhysicalAssessmentCalcMuscleMethod = new TalnoZa.KurupiText.KurupiTextBox();
            this.videoLink1 = new ControlsLib.Video.VideoLink();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.htbDefaultExpiringMonths = new TalnoZa.HyperTextBox();
            this.htbAlertMonths = new TalnoZa.HyperTextBox();
            this.chkShowSomatotype = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // chkAllwaysAbdominalItem
            // 
            this.chkAllwaysAbdominalItem.AutoSize = true;
            this.chkAllwaysAbdominalItem.Location = new System.Drawing.Point(28, 22);
            this.chkAllwaysAbdominalItem.Name = "chkAllwaysAbdominalItem";
            this.chkAllwaysAbdominalItem.Size = new System.Drawing.Size(233, 17);
            this.chkAllwaysAbdominalItem.TabIndex = 17;
            this.chkAllwaysAbdominalItem.Text = "Sempre solicitar medida de dobra abdominal";
            this.chkAllwaysAbdominalItem.UseVisualStyleBackColor = true;
            // 
            // chkAllwaysTricepsItem
            // 
            this.chkAllwaysTricepsItem.AutoSize = true;
            this.chkAllwaysTricepsItem.Location = new System.Drawing.Point(28, 45);
            this.chkAllwaysTricepsItem.Name = "chkAllwaysTricepsItem";
            this.chkAllwaysTricepsItem.Size = new System.Drawing.Size(233, 17);
            this.chkAllwaysTricepsItem.TabIndex = 22;
            this.chkAllwaysTricepsItem.Text = "Sempre solicitar medida de dobra de tríceps";
            this.chkAllwaysTricepsItem.UseVisualStyleBackColor = true;
            // 
            // chkPhysicalAssessmentAllwaysQuestionType
            // 
            this.chkPhysicalAssessmentAllwaysQuestionType.AutoSize = true;
            this.chkPhysicalAssessmentAllwaysQuestionType.Location = new System.Drawing.Point(28, 91);
            this.chkPhysicalAssessmentAllwaysQuestionType.Name = "chkPhysicalAssessmentAllwaysQuestionType";
            this.chkPhysicalAssessmentAllwaysQuestionType.Size = new System.Drawing.Size(235, 17);
            this.chkPhysicalAssessmentAllwaysQuestionType.TabIndex = 23;
            this.chkPhysicalAssessmentAllwaysQuestionType.Text = "Sempre perguntar qual é o tipo de avaliação";
            this.chkPhysicalAssessmentAllwaysQuestionType.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 111);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(188, 13);
            this.label1.TabIndex = 24;
            this.label1.Text = "Fórmula para cálculo da massa magra:";
            // 
            // ktbPhysicalAssessmentCalcMuscleMethod
            // 
            this.ktbPhysicalAssessmentCalcMuscleMethod.Blocked = false;
            this.ktbPhysicalAssessmentCalcMuscleMethod.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbPhysicalAssessmentCalcMuscleMethod.DontProcessValidating = false;
            this.ktbPhysicalAssessmentCalcMuscleMethod.DontValidate = false;
            this.ktbPhysicalAssessmentCalcMuscleMethod.EnableAsyncSearch = false;
            this.ktbPhysicalAssessmentCalcMuscleMethod.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbPhysicalAssessmentCalcMuscleMethod.IsDigits = false;
            this.ktbPhysicalAssessmentCalcMuscleMethod.IsDropDown = false;
            this.ktbPhysicalAssessmentCalcMuscleMethod.IsFloat = false;
            this.ktbPhysicalAssessmentCalcMuscleMethod.Location = new System.Drawing.Point(28, 128);
            this.ktbPhysicalAssessmentCalcMuscleMethod.MaxTextLength = 2147483647;
            this.ktbPhysicalAssessmentCalcMuscleMethod.Name = "ktbPhysicalAssessmentCalcMuscleMethod";
            this.ktbPhysicalAssessmentCalcMuscleMethod.PopupTimeout = 1000;
            this.ktbPhysicalAssessmentCalcMuscleMethod.SelectedItem = null;
            this.ktbPhysicalAssessmentCalcMuscleMethod.ShowPopDown = true;
            this.ktbPhysicalAssessmentCalcMuscleMethod.ShowPopupOnEnter = false;
            this.ktbPhysicalAssessmentCalcMuscleMethod.Size = new System.Drawing.Size(230, 20);
            this.ktbPhysicalAssessmentCalcMuscleMethod.TabIndex = 25;
            this.ktbPhysicalAssessmentCalcMuscleMethod.UseItemsAsHeader = false;
            // 
            // videoLink1
            // 
            this.videoLink1.Location = new System.Drawing.Point(476, 4);
            this.videoLink1.Name = "videoLink1";
            this.videoLink1.Size = new System.Drawing.Size(23, 19);
            this.videoLink1.TabIndex = 28;
            this.videoLink1.UrlVideo = "https://www.youtube.com/watch?v=MnBH2sFhHwk";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(25, 157);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(203, 13);
            this.label2.TabIndex = 31;
            this.label2.Text = "Tempo padrão para reavaliação (meses): ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(25, 207);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(190, 13);
            this.label3.TabIndex = 32;
            this.label3.Text = "Sinalizar alerta para expiração (meses):";
            // 
            // htbDefaultExpiringMonths
            // 
            this.htbDefaultExpiringMonths.Blocked = false;
            this.htbDefaultExpiringMonths.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbDefaultExpiringMonths.DontProcessValidating = false;
            this.htbDefaultExpiringMonths.DontValidate = false;
            this.htbDefaultExpiringMonths.IsDigits = false;
            this.htbDefaultExpiringMonths.IsDropDown = false;
            this.htbDefaultExpiringMonths.Location = new System.Drawing.Point(28, 173);
            this.htbDefaultExpiringMonths.Mask = "000";
            this.htbDefaultExpiringMonths.MaxTextLength = 2147483647;
            this.htbDefaultExpiringMonths.Name = "htbDefaultExpiringMonths";
            this.htbDefaultExpiringMonths.SelectedItem = null;
            this.htbDefaultExpiringMonths.ShowPopDown = true;
            this.htbDefaultExpiringMonths.Size = new System.Drawing.Size(34, 20);
            this.htbDefaultExpiringMonths.TabIndex = 33;
            // 
            // htbAlertMonths
            // 
            this.htbAlertMonths.Blocked = false;
            this.htbAlertMonths.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbAlertMonths.DontProcessValidating = false;
            this.htbAlertMonths.DontValidate = false;
            this.htbAlertMonths.IsDigits = false;
            this.htbAlertMonths.IsDropDown = false;
            this.htbAlertMonths.Location = new System.Drawing.Point(28, 223);
            this.htbAlertMonths.Mask = "000";
            this.htbAlertMonths.MaxTextLength = 2147483647;
            this.htbAlertMonths.Name = "htbAlertMonths";
            this.htbAlertMonths.SelectedItem = null;
            this.htbAlertMonths.ShowPopDown = true;
            this.htbAlertMonths.Size = new System.Drawing.Size(34, 20);
            this.htbAlertMonths.TabIndex = 34;
            // 
            // chkShowSomatotype
            // 
            this.chkShowSomatotype.AutoSize = true;
            this.chkShowSomatotype.Location = new System.Drawing.Point(28, 68);
            this.chkShowSomatotype.Name = "chkShowSomatotype";
            this.chkShowSomatotype.Size = new System.Drawing.Size(115, 17);
            this.chkShowSomatotype.TabIndex = 35;
            this.chkShowSomatotype.Text = "Mostrar somatótipo";
            this.chkShowSomatotype.UseVisualStyleBackColor = true;
            // 
            // PhysicalAssessmentSettingsPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkShowSomatotype);
            this.Controls.Add(this.htbAlertMonths);
            this.Controls.Add(this.htbDefaultExpiringMonths);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.videoLink1);
            this.Controls.Add(this.ktbPhysicalAssessmentCalcMuscleMethod);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkPhysicalAssessmentAllwaysQuestionType);
            this.Controls.Add(this.chkAllwaysTricepsItem);
            this.Controls.Add(this.chkAllwaysAbdominalItem);
            this.Name = "PhysicalAssessmentSettingsPage";
            this.Size = new System.Drawing.Size(574, 488);
            this.Controls.SetChildIndex(this.chkAllwaysAbdominalItem, 0);
            this.Controls.SetChildIndex(this.chkAllwaysTricepsItem, 0);
            this.Controls.SetChildIndex(this.chkPhysicalAssessmentAllwaysQuestionType, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.ktbPhysicalAssessmentCalcMuscleMethod, 0);
            this.Controls.SetChildIndex(this.videoLink1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.htbDefaultExpiringMonths, 0);
            this.Controls.SetChildIndex(this.htbAlertMonths, 0);
            this.Controls.SetChildIndex(this.chkShowSomatotype, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox chkAllwaysAbdominalItem;
        private System.Windows.Forms.CheckBox chkAllwaysTricepsItem;
        private System.Windows.Forms.CheckBox chkPhysicalAssessmentAllwaysQuestionType;
        private System.Windows.Forms.Label label1;
        private TalnoZa.KurupiText.KurupiTextBox ktbPhysicalAssessmentCalcMuscleMethod;
        private ControlsLib.Video.VideoLink videoLink1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private TalnoZa.HyperTextBox htbDefaultExpiringMonths;
        private TalnoZa.HyperTextBox htbAlertMonths;
        private System.Windows.Forms.CheckBox chkShowSomatotype;
    }
}
