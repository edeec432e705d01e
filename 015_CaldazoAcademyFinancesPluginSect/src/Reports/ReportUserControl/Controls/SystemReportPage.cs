/*
 * A report-page user control that, as laid out, shows one icon, one description label and one
 * link, and that link opens the system log history dialog. Each View method opens one report
 * dialog modally and carries a PermissionRequired attribute naming its permission path. The click
 * handlers never call the View methods directly. They build an Action expression whose body calls
 * the View method on this instance, and pass it to the PermissionManager singleton's Evaluate, so
 * the target method and its attributes can be reached from the expression.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq.Expressions;
using System.Windows.Forms;
using Caldazo.Academy.FinancesPlugin.Sections.Reports.Statistics;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using TalnoZa.Patterns;

namespace Caldazo.Academy.FinancesPlugin.Sections.Reports.ReportUserControl.Controls
{
    [PermissionRequired("Secretaria\\Relatórios\\Visualizar Seção Relatórios do Sistema")]
    [ReportPage("Relatórios", "Sistema")]
    public class SystemReportPage : ReportPageUserControl
    {
        private IContainer components;
        private Label label2;
        private LinkLabel linkLabel2;
        private PictureBox pictureBox2;

        public SystemReportPage()
        {
            ListPosition = 6;
            InitializeComponent();
        }

        /// <summary>
        /// This page has no input fields, so there is nothing to reject.
        /// </summary>
        public override bool ValidateFields()
        {
            return true;
        }

        /// <summary>
        /// This empty override leaves out base.OnLoad, so the Load event is not raised for this
        /// control.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
        }

        [PermissionRequired("Secretaria\\Relatórios\\Estatísticas\\Alunos por Produtos")]
        public void ViewPupilByProductReport()
        {
            // The using block disposes the dialog once the modal ShowDialog call returns.
            using (var dlg = new PupilByProductReportDlg())
                dlg.ShowDialog();
        }

        [PermissionRequired("Secretaria\\Relatórios\\Estatísticas\\Alunos por Período")]
        public void ViewPupilByMonthPeriodReport()
        {
            using (var dlg = new DlgPupilByMonthPeriodReport())
                dlg.ShowDialog();
        }

        [PermissionRequired("Secretaria\\Relatórios\\Estatísticas\\Logs do Sistema")]
        public void ViewLogHistoryReport()
        {
            using (var dlg = new DlgLogHistoryReport())
                dlg.ShowDialog();
        }

        private void OnPupilByProductLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // GetMethod finds the public parameterless method by its name string. If that method
            // is renamed, GetMethod returns null and Expression.Call throws ArgumentNullException
            // when the link is clicked.
            SingletonPattern<PermissionManager>.Instance.Evaluate(
                Expression.Lambda<Action>(Expression.Call(Expression.Constant(this), typeof (SystemReportPage).GetMethod("ViewPupilByProductReport", new Type[0])), new ParameterExpression[0]));
        }

        private void OnPupilByMonthPeriodLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SingletonPattern<PermissionManager>.Instance.Evaluate(
                Expression.Lambda<Action>(Expression.Call(Expression.Constant(this), typeof (SystemReportPage).GetMethod("ViewPupilByMonthPeriodReport", new Type[0])), new ParameterExpression[0]));
        }

        private void OnLogHistoryLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SingletonPattern<PermissionManager>.Instance.Evaluate(
                Expression.Lambda<Action>(Expression.Call(Expression.Constant(this), typeof(SystemReportPage).GetMethod("ViewLogHistoryReport", new Type[0])), new ParameterExpression[0]));
        }

        private void linkLabel4_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SingletonPattern<PermissionManager>.Instance.Evaluate(
                Expression.Lambda<Action>(Expression.Call(Expression.Constant(this), typeof (SystemReportPage).GetMethod("ViewHistoryPupilReport", new Type[0])), new ParameterExpression[0]));
        }

        [PermissionRequired("Secretaria\\Relatórios\\Estatísticas\\Distribuição de Alunos")]
        public void ViewHistoryPupilReport()
        {
            using (var dlg = new ElleFen.Statistics.HistoryPupilReportDlg())
                dlg.ShowDialog();
        }

        private void lnDiscount_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // This is written as a lambda instead of being assembled node by node like the
            // handlers above, but it targets the same kind of parameterless instance method.
            SingletonPattern<PermissionManager>.Instance.Evaluate(() => ViewDiscountReport());
        }

        [PermissionRequired("Secretaria\\Relatórios\\Estatísticas\\Descontos")]
        public void ViewDiscountReport()
        {
            using (var dlg = new DlgDiscountReport())
                dlg.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginInit and SuspendLayout are paired with EndInit and ResumeLayout at the end, so
        /// layout runs once after every property is set. Both picture images are read from this
        /// control's resources under their keyed names.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(SystemReportPage));
            label2 = new Label();
            linkLabel2 = new LinkLabel();
            pictureBox2 = new PictureBox();
            ((ISupportInitialize)pictureBox2).BeginInit();
            SuspendLayout();

            label2.AutoSize = true;
            label2.Location = new Point(54, 32);
            label2.Name = "label2";
            label2.Size = new Size(183, 13);
            label2.TabIndex = 141;
            label2.Text = "Relação completa de logs do sistema";

            linkLabel2.AutoSize = true;
            linkLabel2.Location = new Point(54, 15);
            linkLabel2.Name = "linkLabel2";
            linkLabel2.Size = new Size(85, 13);
            linkLabel2.TabIndex = 139;
            linkLabel2.TabStop = true;
            linkLabel2.Text = "Logs do Sistema";
            linkLabel2.LinkClicked += OnLogHistoryLinkClicked;

            pictureBox2.ErrorImage = null;
            pictureBox2.Image = (Image)resources.GetObject("pictureBox2.Image");
            pictureBox2.InitialImage = (Image)resources.GetObject("pictureBox2.InitialImage");
            pictureBox2.Location = new Point(16, 15);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(32, 32);
            pictureBox2.TabIndex = 140;
            pictureBox2.TabStop = false;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(label2);
            Controls.Add(linkLabel2);
            Controls.Add(pictureBox2);
            Name = "SystemReportPage";
            Size = new Size(720, 345);
            ((ISupportInitialize)pictureBox2).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
