/*
 * Holds the settings of a Secugen Hamster Plus fingerprint reader provider: three image quality
 * thresholds, a security level, an identifier and two template types. ProviderData turns these
 * settings into a semicolon-separated string and reads them back from one, so the values can be
 * stored as a single text value. ShowConfigData copies the same settings into a modal ConfigForm
 * and copies them back when the user confirms. ClassInheritance and AssemblyInheritance return
 * fixed strings that name a class and an assembly.
 */
using Caldazo.Academy.Lib.FingerprintReader.Attributes;
using Caldazo.Academy.Lib.FingerprintReader;
using System;
using Caldazo.Academy.Lib.Util;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Secugen.PelreVel;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.EquipmentContainer.Providers.Secugen
{
    [FingerprintPlugin("Secugen Hamster Plus Novo")]
    public partial class SecugenHamsterPlusProviderBase : IFingerprintReaderProvider, IFingerPrintCaptor, IPartialEquipmentClass
	{
		#region Propriedades

        public string ClassInheritance
		{
            get { return "ContainerPlugins.Secugen.SecugenHamsterPlusProvider"; }
		}


        public string AssemblyInheritance
		{
            get { return "secugen.dll"; }
		}

        public string ProviderData
        {
            get
            {
                // Field order here must match the indexes the setter reads. A null
                // SecondTemplateType is written as -1. With the default field values and an empty
                // Identifier, the string reads 85;70;50;10;;N;-1, where N is the number of the
                // first template type.
                string strData = "{0};{1};{2};{3};{4};{5};{6}";

                object[] args = new object[] { 
                     this.EnrollImageQuality,
                     this.IdentifyImageQuality,
                     this.VerifyImageQuality,
                     this.SecurityLevel,
                     this.Identifier,
                     DataConvert.ToInt16(this.FirstTemplateType, (Int16)0),
                     (this.SecondTemplateType != null ? DataConvert.ToInt16(this.SecondTemplateType, (Int16)0) : -1) };

                return String.Format(strData, args);
            }
            set
            {
                try
                {
                    // Fields are assigned in order. If a part is missing or fails to parse, the
                    // exception is swallowed. Fields before that part keep their new values and
                    // the rest keep their old ones.
                    string[] strBack = value.Split(';');

                    this.EnrollImageQuality = Convert.ToUInt32(strBack[0]);
                    this.IdentifyImageQuality = Convert.ToUInt32(strBack[1]);
                    this.VerifyImageQuality = Convert.ToUInt32(strBack[2]);
                    this.SecurityLevel = Convert.ToUInt32(strBack[3]);
                    this.Identifier = DataConvert.ToString(strBack[4], "");
                    this.FirstTemplateType = (FingerPrint.EnumTemplateType)DataConvert.ToInt16(strBack[5], (Int16)0);
                    // A negative seventh part, such as the -1 the getter writes, becomes a null
                    // second template type. This lets an unset second type survive a save and
                    // reload.
                    this.SecondTemplateType = (DataConvert.ToInt16(strBack[6], (Int16)0) >= 0) ? (FingerPrint.EnumTemplateType)DataConvert.ToInt16(strBack[6], (Int16)0) : new FingerPrint.EnumTemplateType?();

                }
                catch { /* ignore */}

            }
        }


        #endregion

        #region IFingerprintReaderProvider

        public FingerPrint.EnumTemplateType? SecondTemplateType { get; set; }
        public FingerPrint.EnumTemplateType FirstTemplateType { get; set; }

        /// <summary>
        /// These defaults apply until ProviderData or ShowConfigData overwrites them.
        /// </summary>
        public uint EnrollImageQuality = 85;
        public uint IdentifyImageQuality = 70;
        public uint VerifyImageQuality = 50;
        public uint SecurityLevel = 10;

        public string Identifier = String.Empty;

		public bool Stopped
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

        public System.Windows.Forms.DialogResult ShowConfigData()
        {
            System.Windows.Forms.DialogResult dlgReturn;
            
            bool boolLigado = Stopped;

            if (!boolLigado)
                Stop();

            // The form starts from the current settings, so if the user changes nothing the same
            // values come back.
            using (ConfigForm frm = new ConfigForm())
            {
                frm.EnrollImageQuality = this.EnrollImageQuality;
                frm.IdentifyImageQuality = this.IdentifyImageQuality;
                frm.VerifyImageQuality = this.VerifyImageQuality;
                frm.SecurityLevel = this.SecurityLevel;
                frm.Identifier = this.Identifier;
                frm.FirstTemplateType = this.FirstTemplateType;
                frm.SecondTemplateType = this.SecondTemplateType;

                dlgReturn = frm.ShowDialog();

                // Values are copied back only on OK. Cancel or closing the dialog leaves every
                // setting as it was.
                if (dlgReturn == DialogResult.OK)
                {
                    this.EnrollImageQuality = frm.EnrollImageQuality;
                    this.IdentifyImageQuality = frm.IdentifyImageQuality;
                    this.VerifyImageQuality = frm.VerifyImageQuality;
                    this.SecurityLevel = frm.SecurityLevel;
                    this.Identifier = frm.Identifier;
                    this.FirstTemplateType = frm.FirstTemplateType;
                    this.SecondTemplateType = frm.SecondTemplateType;
                 
                }
            }

            if (!boolLigado)
                Start();

            return dlgReturn;
        }

        public event EventHandler OnFingerprintEntered;

        public event EventHandler OnFingerprintVerification;

        #endregion

    }
}
