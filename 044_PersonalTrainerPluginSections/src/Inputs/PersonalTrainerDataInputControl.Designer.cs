using TalnoZa.Messages;

namespace PersonalTrainerPlugin.Sections.Inputs
{
    partial class PersonalTrainerDataInputControl
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PersonalTrainerDataInputControl));
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.plnMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tecTabs
            // 
            this.tecTabs.SelectedIndexChanged += new System.EventHandler(this.tecTabs_SelectedIndexChanged_1);
            // 
            // pnlMain
            // 
            this.pnlMain.Size = new System.Drawing.Size(626, 175);
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Size = new System.Drawing.Size(626, 220);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 220);
            this.pnlButtons.Size = new System.Drawing.Size(626, 57);
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 249);
            this.msgCtrl.Message = "Todos os campos em negrito devem ser preenchidos.";
            this.msgCtrl.MsgImage = ((System.Drawing.Image)(resources.GetObject("msgCtrl.MsgImage")));
            this.msgCtrl.MsgType = MessageControl.EnumMessageTypes.Info;
            // 
            // plnMain
            // 
            this.plnMain.Size = new System.Drawing.Size(626, 277);
            // 
            // PersonalTrainerDataInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "PersonalTrainerDataInputControl";
            this.Size = new System.Drawing.Size(626, 277);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.plnMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
