using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.EnumsUtil;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Providers
{
    /// <summary>
    /// Abstração de um provider de giros.
    /// </summary>
    public abstract class ITurnstileProvider : IFingerPrintCaptor
    {
        /// <summary>
        /// Set by AttachManager and cleared by DettachManager; null while no manager is attached.
        /// </summary>
        protected TurnstileManager Manager;

        /// <summary>
        /// Nome do provider.
        /// </summary>
        public string ProviderName { get; set; }

        /// <summary>
        /// ID do provider.
        /// </summary>
        public long ProviderId { get; set; }

        /// <summary>
        /// Evento que indica que uma ação foi realizada na catraca.
        /// </summary>
        public virtual event EventHandler OnActionEntered;

        /// <summary>
        /// Indica o fim do loop de espera por digitais.
        /// </summary>
        public bool Stopped { get; set; }

        /// <summary>
        /// Indica se a controladora tem ou não leitor de digitais.
        /// </summary>
        [DataMember]
        public bool CanCaptureFingerPrint { get; set; }

        /// <summary>
        /// Ação que deve ser executada (liberar entrada ou saída).
        /// </summary>
        [DataMember]
        public string Action { get; set; }

        /// <summary>
        /// Construtor.
        /// </summary>
        public ITurnstileProvider()
        {
            // Fingerprint capture is off by default; a driver whose controller has a reader must
            // set this after construction.
            CanCaptureFingerPrint = false;
        }

        /// <summary>
        /// Optional hooks that do nothing by default, so drivers without enrolment or a display can
        /// leave them as they are.
        /// </summary>
        public virtual void Enrolled(byte[] template, short finger) { }

        public virtual void SetMessage(string message) { }

        /// <summary>
        /// Indica qual gerenciador deve ser utilizado.
        /// </summary>
        /// <param name="manager"></param>
        public virtual void AttachManager(TurnstileManager manager)
        {
            // A null manager is rejected rather than stored, so Manager is only ever null when
            // detached.
            if (manager == null)
                throw new ArgumentNullException("manager");
            Manager = manager;
        }

        /// <summary>
        /// Desassocia o gerenciador utilizado pelo dispositivo.
        /// </summary>
        /// <param name="manager">Gerenciador utilizado.</param>
        public virtual void DettachManager(TurnstileManager manager)
        {
            // The argument is checked for null but not compared with the current manager; any
            // non-null value clears the attachment.
            if (manager == null)
                throw new ArgumentNullException("manager");
            Manager = null;
        }

        /// <summary>
        /// Every driver must implement these state calls, even if only as empty methods.
        /// </summary>
        public abstract void StateSendDefaultMessage();
        public abstract void SetState(TurnstileSituation situation, EnumAccessError errorMessage, Hashtable specialFields);

        /// <summary>
        /// Inicia a captura de eventos da catraca.
        /// </summary>
        public abstract void Start();

        /// <summary>
        /// Para a captura de eventos da catraca.
        /// </summary>
        public abstract void Stop();

        /// <summary>
        /// Executa a leitura da catraca
        /// </summary>
        public abstract List<FingerPrint> Capture(long code);

        /// <summary>
        /// Dados retornados pela tela de configuração desta plugin.
        /// </summary>
        public abstract string ProviderData { get; set; }

        /// <summary>
        /// Exibe a tela de configuração para esta plugin.
        /// </summary>
        public abstract DialogResult ShowConfigData();

        #region IFingerPrintCaptor members

        /// <summary>
        /// Carrega uma digital na controladora.
        /// </summary>
        /// <param name="fingerPrint">Digital.</param>
        /// <param name="force">Se true, força o envio, mesmo se a tela de giros estiver aberta (enviar para todas as controladoras).</param>
        public abstract void LoadFingerPrint(FingerPrint fingerPrint, bool force);

        /// <summary>
        /// Remove uma digital da controladora.
        /// </summary>
        /// <param name="fingerPrint">Digital.</param>
        /// <param name="force">Se true, força o envio, mesmo se a tela de giros estiver aberta (enviar para todas as controladoras).</param>
        public abstract void RemoveFingerPrint(FingerPrint fingerPrint, bool force);

        /// <summary>
        /// Atualiza uma digital da controladora.
        /// </summary>
        /// <param name="fingerPrint">Digital.</param>
        /// <param name="force">Se true, força o envio, mesmo se a tela de giros estiver aberta (enviar para todas as controladoras).</param>
        public abstract void UpdateFingerPrint(FingerPrint fingerPrint, bool force);
        #endregion
    }
}
