namespace Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar
{
    partial class BackupCalendarControl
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
        /// Método necessário para suporte do Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            _calendarNavigator = new BackupCalendarNavigator();
            _calendar = new BackupCalendar();
            this.SuspendLayout();
            // 
            // _calendarNavigator
            // 
            _calendarNavigator.Dock = System.Windows.Forms.DockStyle.Top;
            _calendarNavigator.Location = new System.Drawing.Point(0, 0);
            _calendarNavigator.Name = "_calendarNavigator";
            _calendarNavigator.Size = new System.Drawing.Size(766, 54);
            _calendarNavigator.TabIndex = 0;
            _calendarNavigator.Text = "backupCalendarNavigator1";
            // 
            // _calendar
            // 
            _calendar.Dock = System.Windows.Forms.DockStyle.Fill;
            _calendar.Location = new System.Drawing.Point(0, 54);
            _calendar.Name = "_calendar";
            _calendar.Size = new System.Drawing.Size(766, 462);
            _calendar.TabIndex = 1;
            // 
            // BackupCalendarControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(_calendar);
            this.Controls.Add(_calendarNavigator);
            this.Name = "BackupCalendarControl";
            this.Size = new System.Drawing.Size(766, 516);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
