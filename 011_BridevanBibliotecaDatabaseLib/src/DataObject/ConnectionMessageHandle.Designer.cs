using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib.Factories;

namespace Bridevan.Biblioteca.DatabaseLib.DataObject
{
    public class ConnectionMessageHandle : Form
    {
        private IContainer components;

        public ConnectionMessageHandle()
        {
            InitializeComponent();
        }

        public bool Connected { get; set; }
        public bool IsRunning { get; set; }

        private void ConnectionMessageHandle_Load(object sender, EventArgs e)
        {
            new Thread(() =>
            {
                IsRunning = true;
                int p = 0;
                while (IsRunning && p++ < RecoverConnection.Instance.RetryMax)
                {
                    Thread.Sleep(50);
                    Application.DoEvents();
                    try
                    {
                        IntelliConnection.ClearAllConnection();
                        FactoryManager.Instance.DefaultFactory.Connection.Open();
                        Connected = true;
                        IsRunning = false;
                    }
                    catch (Exception) { continue; }
                    finally
                    {
                        FactoryManager.Instance.DefaultFactory.Connection.Close();
                    }
                }
                this.BeginInvoke((MethodInvoker)(Close));
            }).Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(10, 10);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "ConnectionMessageHandle";
            this.Opacity = 0D;
            this.ShowInTaskbar = false;
            this.Text = "ConnectionMessageHandle";
            this.Load += new EventHandler(this.ConnectionMessageHandle_Load);
            this.ResumeLayout(false);
        }
    }
}
