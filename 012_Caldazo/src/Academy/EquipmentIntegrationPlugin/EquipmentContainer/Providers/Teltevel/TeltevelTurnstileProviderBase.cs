/*
 * Keeps a turnstile provider's settings (device number, address, open time, trigger type, academy
 * name, turn direction and sync time) in public fields and properties. These round-trip through a
 * seven-field semicolon string in ProviderData and through a modal dialog. The device-facing
 * overrides have empty bodies or return null. The IPartialEquipmentClass members return a type
 * name and an assembly file name as strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Ports;

using Caldazo.Academy.EquipmentIntegrationPlugin.Providers;
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile.Actions;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile;
using System.ServiceModel.Channels;
using System.Windows.Forms;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.EquipmentContainer.Providers.Teltevel
{
    [TurnstileProvider("Catraca Teltevel")]
    public class TeltevelTurnstileProviderBase : Caldazo.Academy.EquipmentIntegrationPlugin.Providers.ITurnstileProvider, IPartialEquipmentClass
    {
        public int SincTime { get; set; }

        /// <summary>
        /// This value is saved and read through ProviderData but is not shown in the dialog, so it
        /// keeps whatever the stored string held.
        /// </summary>
        public byte NumRelogio;

        public int OpenTime;
        public int TipoAcionamento;
        public string AcademyName;
        public TeltevelTurnstileProviderBase() {
            Stopped = true;
        }

        public override void StateSendDefaultMessage() {

        }

        public override void SetState(TurnstileSituation situation, EnumAccessError errorMessage, Hashtable specialFields)
        {
        }

        public override void Start() 
        {
       }

        public override void Stop()
        {

        }

        public override List<FingerPrint> Capture(long code)
        {
            return null;
        }

        public override string ProviderData
        {
            get
            {
                // The order here must match the setter's indexes. SentidoGiro and SincTime come
                // after AcademyName, so a ';' in the name shifts them. For example, the name "a;5"
                // sets SentidoGiro to 5 and reads the old SentidoGiro value as SincTime.
                return string.Format("{0};{1};{2};{3};{4};{5};{6}", NumRelogio, Ip, OpenTime, TipoAcionamento, AcademyName, SentidoGiro, SincTime);
            }            
            set {
                // Fields are assigned in index order. A failed conversion or a short string keeps
                // the assignments made before it and leaves the rest unchanged. The empty catch
                // reports nothing.
                try
                {
                    string[] data = value.Split(';');
                    NumRelogio = Convert.ToByte(data[0]);
                    Ip = data[1];
                    OpenTime = Convert.ToInt32(data[2]);
                    TipoAcionamento = Convert.ToInt32(data[3]);
                    AcademyName = data[4];
                    SentidoGiro = Convert.ToInt32(data[5]);
                    SincTime = Convert.ToInt32(data[6]);
                }
                catch { }
            }
        }

        public int SentidoGiro { get; set; }

        public string Ip { get; set; }

        public override DialogResult ShowConfigData() {
            DialogResult result = DialogResult.OK;
            using (TeltevelProviderConfigForm dlg = new TeltevelProviderConfigForm()) {
                dlg.Ip = this.Ip;
                dlg.AcademyName = this.AcademyName;
                dlg.OpenTime = this.OpenTime;
                dlg.SincTime = SincTime;
                dlg.TipoAcionamento = TipoAcionamento;
                dlg.SentidoGiro = SentidoGiro;
                result = dlg.ShowDialog();
                // The dialog's values are copied back only on OK. NumRelogio is never touched
                // here.
                if (result == System.Windows.Forms.DialogResult.OK) {
                    this.Ip = dlg.Ip;
                    this.AcademyName = dlg.AcademyName;
                    this.OpenTime = dlg.OpenTime;
                    this.SincTime = dlg.SincTime;
                    this.TipoAcionamento = dlg.TipoAcionamento;
                    this.SentidoGiro = dlg.SentidoGiro;
                }
            }
            return result;
        }

       public override void LoadFingerPrint(FingerPrint fingerPrint, bool force) { }

        public override void RemoveFingerPrint(FingerPrint fingerPrint, bool force) { }

        public override void UpdateFingerPrint(FingerPrint fingerPrint, bool force) { }
        #region IPartialEquipmentClass Members

        public string ClassInheritance
        {
			get
			{
				return "ContainerPlugins.Teltevel.TeltevelTurnstileProvider";
			}
		}
		/// <summary>
		/// Nome do assembly que contem a heranca.
		/// </summary>
		public string AssemblyInheritance
        {
			get
			{
				return "teltevel.dll";
			}
		}
		#endregion
    }

}
