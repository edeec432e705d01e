/*
 * Holds the connection and behaviour settings of a BrileDex turnstile, saves them as one
 * semicolon-separated string through ProviderData and edits them in a modal configuration form.
 * The device operations (state, start/stop, fingerprint load, remove, update and capture) do
 * nothing or return null. The only state is the set of properties that ProviderData,
 * ShowConfigData and the constructor read and write.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Caldazo.Academy.EquipmentIntegrationPlugin.Providers;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.EquipmentContainer.Providers.BrileDex
{
    [TurnstileProvider("Catraca BrileDex")]
    public class BrileDexTurnstileProviderBase : ITurnstileProvider, IPartialEquipmentClass
    {
        /// <summary>
        /// Starts in the stopped state with fingerprint capture enabled; Start sets the capture
        /// flag again but leaves Stopped untouched.
        /// </summary>
        public BrileDexTurnstileProviderBase()
        {
            this.CanCaptureFingerPrint = true;

            this.Stopped = true;
        }

        public override void StateSendDefaultMessage()
        {

        }

        public override void SetState(TurnstileSituation situation, EnumAccessError errorMessage, Hashtable specialFields)
        {

        }

        public override void Start()
        {
            this.CanCaptureFingerPrint = true;
        }

        public override void Stop()
        {
            
        }

        /// <summary>
        /// Returns null, not an empty list, so callers must check for null before iterating.
        /// </summary>
        public override List<FingerPrint> Capture(long code)
        {
            return null;
        }

        public override String ProviderData
        {
            get
            {
                // Writes eight fields in a fixed order that the setter reads back by index:
                // turnstile IP, face reader IP, OperationMode, OpenDirection, ShowAliveTests,
                // Gateway, OpenTurnstileOption, Port. Enums are written as integers, e.g.
                // "t;f;1;0;1;2;0;80".
                return String.Format("{0};{1};{2};{3};{4};{5};{6};{7}",
                    this.TurnstileIp, FaceReaderIp, (int)this.OperationMode,(int)this.OpenDirection,this.ShowAliveTests,(int)this.Gateway,(int)this.OpenTurnstileOption, Port);
            }
            set
            {
                // Any failure is swallowed: a null value, fewer than eight fields or a non-numeric
                // field. Properties assigned before the failing field keep their new values, so
                // "t;f;1" sets both IPs and OperationMode, then throws at data[3] and leaves the
                // rest unchanged.
                try
                {
                    var data = value.Split(';');
                    this.TurnstileIp = data[0];
                    this.FaceReaderIp = data[1];
                    // Enum casts do not check the integer, so an undefined number is stored as is.
                    this.OperationMode = (EnumOperationMode)Int32.Parse(data[2]);
                    this.OpenDirection = (EnumOpenDirection)Int32.Parse(data[3]);
                    this.ShowAliveTests = Int32.Parse(data[4]);
                    this.Gateway = (EnumGateway)Int32.Parse(data[5]);
                    this.OpenTurnstileOption = (EnumOpenTurnstileOption)Int32.Parse(data[6]);
                    this.Port = Int32.Parse(data[7]);
                }
                catch { }
            }
        }

        /// <summary>
        /// Saved as field five of ProviderData but not passed to or read from the configuration
        /// form.
        /// </summary>
        public int ShowAliveTests { get; set; }

        public string TurnstileIp
        {
            get;
            set;
        }

        public string FaceReaderIp
        {
            get;
            set;
        }

        public int Port { get; set; }

        public override DialogResult ShowConfigData()
        {
            // Settings are copied back only when the dialog returns OK; on any other result the
            // provider keeps its previous values.
            var dr = DialogResult.OK;

            using (var form = new BrileDexProviderConfigForm(this.ProviderId))
            {
                form.TurnstileIp = this.TurnstileIp;
                form.FaceReaderIp = this.FaceReaderIp;
                form.Port = this.Port;
                form.OperationMode = this.OperationMode;
                form.OpenDirection = this.OpenDirection;
                form.GateWay = this.Gateway;
                form.OpenTurnstileOption = this.OpenTurnstileOption;
                dr = form.ShowDialog();

                if (dr == DialogResult.OK)
                {
                    this.TurnstileIp = form.TurnstileIp;
                    this.FaceReaderIp = form.FaceReaderIp;
                    this.OperationMode = form.OperationMode;
                    this.OpenDirection = form.OpenDirection;
                    this.Gateway = form.GateWay;
                    this.OpenTurnstileOption = form.OpenTurnstileOption;
                    this.Port = form.Port;
                }
            }

            return dr;
        }

        public override void LoadFingerPrint(FingerPrint fingerPrint, bool force)
        {
           
        }

        public override void RemoveFingerPrint(FingerPrint fingerPrint, bool force)
        {
           
        }

        public override void UpdateFingerPrint(FingerPrint fingerPrint, bool force)
        {
            
        }

        public string ClassInheritance
        {
            get
            {
                return "ContainerPlugins.BrileDex.BrileDexTurnstileProvider";
            }
        }
        
        public string AssemblyInheritance
        {
            get
            {
                return "briledex.dll";
            }
        }

        public EnumOperationMode OperationMode { get; set; }

        public EnumOpenDirection OpenDirection { get; set; }

        public EnumGateway Gateway { get; set; }

        public EnumOpenTurnstileOption OpenTurnstileOption { get; set; }
    }
}
