/*
 * A window that stands in for a fingerprint reader. Start clears Stopped and shows it. A click on
 * its button takes the person code typed in the box, looks up that person's fingerprint records
 * and raises OnFingerprintEntered with the first record's Id, or with 0 when there are none.
 * Capture returns one fixed template whatever code it receives, and the load, update and remove
 * calls store nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.FingerprintReader;
using Caldazo.Academy.Lib.FingerprintReader.Attributes;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Providers.Simul
{
    [FingerprintPlugin("Simulador Biométrico")]
    internal class FingerPrintSimulator : Form, IFingerprintReaderProvider, IFingerPrintCaptor
    {
        /// <summary>
        /// OnFingerprintEntered is raised only from the button click, and OnFingerprintVerification
        /// is not raised anywhere in this class.
        /// </summary>
        public event EventHandler OnFingerprintEntered;
        public event EventHandler OnFingerprintVerification;

        public long Id { get; set; }
        public string ProviderName { get; set; }

        public string ProviderData { get; set; }
        public string HostName { get; set; }
        public bool IsProvidingForThisHost { get; set; }

        private TextBox tbCode;
        private Button btnFingerOn;

        public FingerPrintSimulator()
        {
            InitializeComponent();

            // Stopped stays true from construction until Start is called.
            Stopped = true;
        }

        public void Start()
        {
            Stopped = false;
            Show();
        }

        public void Stop()
        {
            // Stop only sets the flag, and the window stays open.
            Stopped = true;
        }

        public List<FingerPrint> Capture(long code)
        {
            // Every call builds a new list holding one Virdi30 template with the same five bytes,
            // and the code argument is not used.
            return new List<FingerPrint>()
                {
                     new FingerPrint()
                     {
                         TemplateType = FingerPrint.EnumTemplateType.Virdi30,
                         Template = new byte[] { 0x74, 0x65, 0x73, 0x74, 0x65 }
                     }
                };
        }

        public void Remove(long personCode, FingerPrint fingerPrint)
        {
            throw new NotImplementedException();
        }

        public void RemoveAll(long personCode)
        {
            throw new NotImplementedException();
        }

        public bool Stopped { get; set; }
        #region IFingerPrintCaptor members

        /// <summary>
        /// These captor calls do nothing, so templates sent to the simulator are dropped.
        /// </summary>
        public void LoadFingerPrint(FingerPrint fingerPrint, bool force)
        {
        }

        public void RemoveFingerPrint(FingerPrint fingerPrint, bool force)
        {
        }

        public void UpdateFingerPrint(FingerPrint fingerPrint, bool force)
        {
        }

        public void ReloadAllFingerPrints()
        {
        }

        #endregion

        public DialogResult ShowConfigData()
        {
            throw new NotImplementedException();
        }
        private void InitializeComponent()
        {
            this.btnFingerOn = new System.Windows.Forms.Button();
            this.tbCode = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btnFingerOn
            // 
            this.btnFingerOn.Location = new System.Drawing.Point(48, 66);
            this.btnFingerOn.Name = "btnFingerOn";
            this.btnFingerOn.Size = new System.Drawing.Size(148, 23);
            this.btnFingerOn.TabIndex = 0;
            this.btnFingerOn.Text = "Simular digital";
            this.btnFingerOn.UseVisualStyleBackColor = true;
            this.btnFingerOn.Click += new System.EventHandler(this.btnFingerOn_Click);
            // 
            // tbCode
            // 
            this.tbCode.Location = new System.Drawing.Point(58, 114);
            this.tbCode.Name = "tbCode";
            this.tbCode.Size = new System.Drawing.Size(138, 20);
            this.tbCode.TabIndex = 1;
            // 
            // FingerPrintSimulator
            // 
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.tbCode);
            this.Controls.Add(this.btnFingerOn);
            this.Name = "FingerPrintSimulator";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void btnFingerOn_Click(object sender, EventArgs e)
        {
            // Example: with code 42 typed, and that person holding records with Ids 7 and 9, the
            // event carries FingerPrintId 7.
            var persons = PersonFingerPrint.SelectByPerson(Person.SelectByCode(DataConvert.ToInt64(tbCode.Text, 0)).Id);
            if (persons.Count > 0)
            {
                if (OnFingerprintEntered != null)
                    OnFingerprintEntered(this,
                                         new FingerprintReaderManager.FingerprintEventArgs()
                                         {
                                             Provider = this,

                                             FingerPrintId = persons[0].Id
                                         });
            }
            else
            {
                OnFingerprintEntered(this,
                                     new FingerprintReaderManager.FingerprintEventArgs()
                                     {
                                         Provider = this,
                                         FingerPrintId = 0
                                     });
            }
        }
    }
}
