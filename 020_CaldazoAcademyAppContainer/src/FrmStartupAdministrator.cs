/*
 * Extends the plugin picker into a maximized, resizable window that also shows a dashboard below a
 * shortened row of plugins. The header shows the first academy record's name and the count of
 * students with Normal status. On load, the dashboard control comes from a shared manager, is
 * placed in the scrolling panel and is then handed back to the manager to load. On close, the
 * manager aborts and clears its dashboards. Both steps are skipped when no manager is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Patterns;

namespace Caldazo.Academy.AppContainer {
    public class FrmStartupAdministrator : FrmStartup {
        private IContainer components;
        private Panel plnDashboard;
        private Panel panel1;

        public FrmStartupAdministrator() {
            InitializeComponent();
            // These queries run in the constructor. Indexing the first academy record throws if
            // the query returns none.
            int students = Pupil.GetCountFromStatus(Constants.PupilStatus.Normal);
            headerControl1.Title = AcademyInfo.SelectAll(null)[0].Name + "      " + students + " alunos ativos agora";
        }
        protected override void OnFormClosed(FormClosedEventArgs e){
            base.OnFormClosed(e);
            if (SingletonPattern<OverviewPluginBridge>.Instance.Manager == null)
                return;
            SingletonPattern<OverviewPluginBridge>.Instance.Manager.AbortDashboards();
            SingletonPattern<OverviewPluginBridge>.Instance.Manager.ClearDashboardPointers();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (SingletonPattern<OverviewPluginBridge>.Instance.Manager != null) {
            var overview = SingletonPattern<OverviewPluginBridge>.Instance.Manager.GetDashboards();
            ShowSection(overview);
            SingletonPattern<OverviewPluginBridge>.Instance.Manager.LoadDashboard(overview);
         }
      }
      /// <summary>
      /// Replaces whatever panel1 holds with sectionCtrl. The control gets panel1's width and a
      /// height 20 pixels short of panel1's, and it is anchored on all sides so it stretches as
      /// panel1 resizes.
      /// </summary>
      void ShowSection(Control sectionCtrl){
         if (sectionCtrl == null)
            throw new ArgumentNullException("sectionCtrl");
         panel1.Select();
         panel1.SuspendLayout();         
         panel1.Controls.Clear();
         panel1.Controls.Add(sectionCtrl);
         sectionCtrl.Dock = DockStyle.None;
         sectionCtrl.Top = 0;
         sectionCtrl.Width = panel1.Width;
         sectionCtrl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
         sectionCtrl.Height = panel1.Height - 20;
         panel1.ResumeLayout();
      }

      /// <summary>
      /// Only a Cancel result asks for confirmation, and answering anything but Yes keeps the form
      /// open. base.OnFormClosing runs only after a confirmed Cancel, so for any other result it is
      /// not called.
      /// </summary>
      protected override void OnFormClosing(FormClosingEventArgs e){
         if (DialogResult == DialogResult.Cancel){
            if (MessageBox.Show("Tem certeza que deseja sair do programa ? Para acessar o programa é necessário clicar duas vezes sobre os icones dos módulos", "Atenção", MessageBoxButtons.YesNo)
                != DialogResult.Yes) {
               e.Cancel = true;
               return;
            }
            base.OnFormClosing(e);
         }
      }

      protected override void Dispose(bool disposing) {
         if (disposing && components != null) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent() {
         plnDashboard = new Panel();
         panel1 = new Panel();
         pnlControlArea.SuspendLayout();
         pnlButtons.SuspendLayout();
         pnlInfo.SuspendLayout();
         plnDashboard.SuspendLayout();
         SuspendLayout();
         // 
         // pnlControlArea
         // 
         pnlControlArea.Controls.Add(plnDashboard);
         pnlControlArea.Location = new Point(0, 67);
         pnlControlArea.Size = new Size(936, 256);
         pnlControlArea.Controls.SetChildIndex(lvPlugins, 0);
         pnlControlArea.Controls.SetChildIndex(plnDashboard, 0);
         // 
         // pnlButtons
         // 
         pnlButtons.Location = new Point(0, 323);
         pnlButtons.Size = new Size(936, 38);
         // 
         // btCancel
         // 
         btCancel.Location = new Point(2571, 6);
         // 
         // btOK
         // 
         btOK.Location = new Point(2490, 6);
         // 
         // pnlInfo
         // 
         pnlInfo.Size = new Size(936, 67);
         // 
         // headerControl1
         // 
         headerControl1.Anchor = AnchorStyles.Top | AnchorStyles.Left;
         headerControl1.Description = "Escolha um dos módulos. Você pode interagir com alguns items do painel  clicando em cima. Para obter mais detalhes ou selecionar períodos diferentes  entre no módulo Perspectiva Geral.";
         headerControl1.Dock = DockStyle.Fill;
         headerControl1.Size = new Size(936, 67);
         // 
         // lvPlugins
         // 
         lvPlugins.Dock = DockStyle.Top;
         lvPlugins.Size = new Size(936, 95);
         // 
         // plnDashboard
         // 
         plnDashboard.AutoScroll = true;
         plnDashboard.Controls.Add(panel1);
         plnDashboard.Dock = DockStyle.Fill;
         plnDashboard.Location = new Point(0, 95);
         plnDashboard.Name = "plnDashboard";
         plnDashboard.Size = new Size(936, 161);
         plnDashboard.TabIndex = 2;
         // 
         // panel1
         // 
         panel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         panel1.Location = new Point(4, 4);
         panel1.Name = "panel1";
         panel1.Size = new Size(912, 2400);
         panel1.TabIndex = 0;
         // 
         // FrmStartupAdministrator
         // 
         AutoScaleDimensions = new SizeF(6F, 13F);
         ClientSize = new Size(936, 361);
         FormBorderStyle = FormBorderStyle.Sizable;
         MaximizeBox = true;
         MinimizeBox = true;
         Name = "FrmStartupAdministrator";
         Text = "Caldazo IntelliBody";
         TopMost = false;
         WindowState = FormWindowState.Maximized;
         pnlControlArea.ResumeLayout(false);
         pnlButtons.ResumeLayout(false);
         pnlInfo.ResumeLayout(false);
         plnDashboard.ResumeLayout(false);
         ResumeLayout(false);
      }
   }
}
