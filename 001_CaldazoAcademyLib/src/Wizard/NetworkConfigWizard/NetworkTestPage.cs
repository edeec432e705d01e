using System;
using System.ComponentModel;
using System.Net.Sockets;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Properties;
using TalnoZa.Patterns;

namespace Caldazo.Academy.Lib.Wizard.NetworkConfigWizard
{
    /// <summary>
    /// Last page of the network configuration wizard: tries to reach the database server at the
    /// chosen address; when it answers, Finish saves the address, otherwise the user goes back.
    /// </summary>
    public class NetworkTestPage : ModelPage
    {
        /// <summary>
        /// Milliseconds passed to WaitOne, so the server has 5 seconds to accept the connection
        /// before the test fails with a timeout.
        /// </summary>
        private const int ConnectTimeout = 5000;

        private readonly BackgroundWorker _testWorker = new BackgroundWorker();

        private System.ComponentModel.IContainer components = null;
        private Label lblStatus;
        private ProgressBar progressBarTest;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private PictureBox pictureBox3;
        private PictureBox pictureBox4;

        public NetworkTestPage()
        {
            InitializeComponent();
            _testWorker.DoWork += TestWorker_DoWork;
            _testWorker.RunWorkerCompleted += TestWorker_RunWorkerCompleted;
        }

        public NetworkConfigData NetworkConfigData { get; set; }

        public override void UpdateData(bool isPrior)
        {
            // While the test runs only Cancel is offered; RunWorkerCompleted turns Prior back on,
            // and Finish only after a successful connection.
            Context.HasPrior = false;
            Context.HasForward = false;
            Context.HasCancel = true;
            Context.HasFinish = false;

            lblStatus.Text = string.Format("Testando a conexão com o banco de dados em {0}...", NetworkConfigData.ServerAddress);
            progressBarTest.Visible = true;
            pictureBox4.Image = Resources.stepnonchk04;

            // RunWorkerAsync throws if the worker is still busy, so showing the page again during
            // a test leaves that test running and its result is shown.
            if (!_testWorker.IsBusy)
                _testWorker.RunWorkerAsync(NetworkConfigData.ServerAddress);
        }

        /// <summary>
        /// The database server answers when its port accepts a connection.
        /// </summary>
        private void TestWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            using (var client = new TcpClient())
            {
                // Runs on the worker thread; the address is passed as the argument when the test
                // starts, and the port comes from the AllThingsManager singleton.
                IAsyncResult connecting = client.BeginConnect((string)e.Argument, SingletonPattern<AllThingsManager>.Instance.DatabasePort, null, null);
                // A false return means nothing answered within ConnectTimeout; the exception
                // reaches RunWorkerCompleted as e.Error.
                if (!connecting.AsyncWaitHandle.WaitOne(ConnectTimeout))
                    throw new TimeoutException("O servidor não respondeu.");
                // EndConnect rethrows a refused or unreachable connection, which also ends up in
                // e.Error.
                client.EndConnect(connecting);
            }
        }

        private void TestWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressBarTest.Visible = false;

            if (e.Error == null)
            {
                lblStatus.Text = string.Format("A conexão com o banco de dados em {0} foi efetuada com sucesso.\r\n\r\nClique em \"Concluir\" para gravar a configuração.", NetworkConfigData.ServerAddress);
                pictureBox4.Image = Resources.stepchk04_success;
                Context.HasFinish = true;
            }
            else
            {
                lblStatus.Text = string.Format("Não foi possível conectar ao banco de dados em {0}:\r\n{1}\r\n\r\nClique em \"Voltar\" e indique outro computador.", NetworkConfigData.ServerAddress, e.Error.Message);
                pictureBox4.Image = Resources.stepchk04_fail;
            }
            // Prior is enabled whether or not the test passed, so the user can always choose
            // another computer.
            Context.HasPrior = true;
        }

        public override void Cancel()
        {
        }

        public override void Prior()
        {
            Context.ShowPage(NetworkConfigData.MachineSelectionPage, true);
        }

        public override void Forward()
        {
        }

        public override void Finish()
        {
            NetworkConfigData.FlushInformation();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The worker is created by this page, so this page disposes it.
            if (disposing)
                _testWorker.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblStatus = new System.Windows.Forms.Label();
            this.progressBarTest = new System.Windows.Forms.ProgressBar();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pnlUserArea.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.progressBarTest);
            this.pnlUserArea.Controls.Add(this.lblStatus);
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.pictureBox4);
            this.pnlHeader.Controls.Add(this.pictureBox3);
            this.pnlHeader.Controls.Add(this.pictureBox2);
            this.pnlHeader.Controls.Add(this.pictureBox1);
            // 
            // lblDescription
            // 
            this.lblDescription.Text = "A conexão com o banco de dados do computador indicado está sendo testada.";
            // 
            // lblTitle
            // 
            this.lblTitle.Text = "Teste de conexão";
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(13, 14);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(526, 120);
            this.lblStatus.TabIndex = 0;
            // 
            // progressBarTest
            // 
            this.progressBarTest.Location = new System.Drawing.Point(13, 140);
            this.progressBarTest.Name = "progressBarTest";
            this.progressBarTest.Size = new System.Drawing.Size(526, 10);
            this.progressBarTest.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBarTest.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Caldazo.Academy.Lib.Properties.Resources.stepchk01;
            this.pictureBox1.Location = new System.Drawing.Point(343, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(47, 47);
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = Caldazo.Academy.Lib.Properties.Resources.stepchk02;
            this.pictureBox2.Location = new System.Drawing.Point(396, 3);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(47, 47);
            this.pictureBox2.TabIndex = 5;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = Caldazo.Academy.Lib.Properties.Resources.stepchk03;
            this.pictureBox3.Location = new System.Drawing.Point(449, 3);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(47, 47);
            this.pictureBox3.TabIndex = 6;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = Caldazo.Academy.Lib.Properties.Resources.stepnonchk04;
            this.pictureBox4.Location = new System.Drawing.Point(502, 3);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(47, 47);
            this.pictureBox4.TabIndex = 7;
            this.pictureBox4.TabStop = false;
            // 
            // NetworkTestPage
            // 
            this.Name = "NetworkTestPage";
            this.pnlUserArea.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
