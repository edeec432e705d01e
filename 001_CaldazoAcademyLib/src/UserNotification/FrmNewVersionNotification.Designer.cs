namespace Caldazo.Academy.Lib.UserNotification
{
    public partial class FrmNewVersionNotification
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tmrShow = new System.Windows.Forms.Timer(this.components);
            this.tmrFade = new System.Windows.Forms.Timer(this.components);
            this.btnUpdateNow = new System.Windows.Forms.Button();
            this.progressBarUpdate = new System.Windows.Forms.ProgressBar();
            this.btnUpdateLater = new System.Windows.Forms.Button();
            this.lbMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // tmrShow
            // 
            this.tmrShow.Interval = 5000;
            this.tmrShow.Tick += new System.EventHandler(this.OnTmrShowTick);
            // 
            // tmrFade
            // 
            this.tmrFade.Interval = 1;
            this.tmrFade.Tick += new System.EventHandler(this.OnTmrFadeTick);
            // 
            // btnUpdateNow
            // 
            this.btnUpdateNow.Location = new System.Drawing.Point(12, 104);
            this.btnUpdateNow.Name = "btnUpdateNow";
            this.btnUpdateNow.Size = new System.Drawing.Size(135, 23);
            this.btnUpdateNow.TabIndex = 3;
            this.btnUpdateNow.Text = "Atualizar Agora";
            this.btnUpdateNow.UseVisualStyleBackColor = true;
            this.btnUpdateNow.Click += new System.EventHandler(this.btnUpdateNow_Click);
            // 
            // progressBarUpdate
            // 
            this.progressBarUpdate.ForeColor = System.Drawing.Color.Yellow;
            this.progressBarUpdate.Location = new System.Drawing.Point(12, 84);
            this.progressBarUpdate.Name = "progressBarUpdate";
            this.progressBarUpdate.Size = new System.Drawing.Size(276, 10);
            this.progressBarUpdate.TabIndex = 1;
            // 
            // btnUpdateLater
            // 
            this.btnUpdateLater.Location = new System.Drawing.Point(153, 104);
            this.btnUpdateLater.Name = "btnUpdateLater";
            this.btnUpdateLater.Size = new System.Drawing.Size(135, 23);
            this.btnUpdateLater.TabIndex = 2;
            this.btnUpdateLater.Text = "Atualizar Depois";
            this.btnUpdateLater.UseVisualStyleBackColor = true;
            this.btnUpdateLater.Click += new System.EventHandler(this.btnUpdateLater_Click);
            // 
            // lbMessage
            // 
            this.lbMessage.AutoSize = true;
            this.lbMessage.BackColor = System.Drawing.Color.Transparent;
            this.lbMessage.Location = new System.Drawing.Point(13, 38);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new System.Drawing.Size(267, 39);
            this.lbMessage.TabIndex = 0;
            this.lbMessage.Text = "Foi detectada uma atualização para o seu software. \r\nCaso não escolha umas das op" +
                "ções abaixo o software \r\nserá atualizado automaticamente.";
            // 
            // FrmNewVersionNotification
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(300, 134);
            this.Controls.Add(this.lbMessage);
            this.Controls.Add(this.btnUpdateLater);
            this.Controls.Add(this.progressBarUpdate);
            this.Controls.Add(this.btnUpdateNow);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmNewVersionNotification";
            this.Opacity = 0D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FrmUserNotification";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.OnLoad);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnClick);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Timer tmrShow;
        private System.Windows.Forms.Timer tmrFade;
        private System.Windows.Forms.Button btnUpdateNow;
        private System.Windows.Forms.ProgressBar progressBarUpdate;
        private System.Windows.Forms.Button btnUpdateLater;
        private System.Windows.Forms.Label lbMessage;

    }
}
