/*
 * Shows notification forms in up to ten numbered screen slots and speaks messages aloud through
 * speech synthesis. The static constructor creates one shared instance, exposed through Instance,
 * and that instance keeps its list of open forms. AddNotification takes the lowest free slot from
 * that list, shows the form and records it. When a form is disposed, its handler removes it from
 * the list, which frees the slot for the next notification. SpeekMessage does not use the slots
 * and depends only on the registry sound setting.
 */
using Caldazo.Academy.Lib.RegistryData;
using TalnoZa.Patterns;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Media;

namespace Caldazo.Academy.Lib.UserNotification
{
    /// <summary>
    /// Esta é uma implementação do Padrão Singleton
    /// </summary>
    public class NotificationManager
    {
        #region Singleton

        /// <summary>
        /// Retorna a única instancia da classe que se utiliza.
        /// </summary>
        /// <value>The instance.</value>
        public static NotificationManager Instance
        {
            get { return Singleton; }
        }

        /// <summary>
        /// Inicializacao estatica da instancia
        /// </summary>
        private static readonly NotificationManager Singleton;

        /// <summary>
        /// Inicialização estática do tipo
        /// </summary>
        static NotificationManager()
        {
            Singleton = new NotificationManager();
        }

        /// <summary>
        /// The constructor is public, so instances other than Instance can exist, and each keeps
        /// its own list of forms and slots.
        /// </summary>
        public NotificationManager()
        {

        }

        #endregion

        /// <summary>
        /// Event data carrying a message text and an optional picture; the parameterless
        /// constructor leaves both null.
        /// </summary>
        public class UserNotificationArgs : EventArgs
        {
            public string Message { get; set; }
            public System.Drawing.Image Picture { get; set; }

            public UserNotificationArgs(string message)
            {
                this.Message = message;
            }

            public UserNotificationArgs() { }


            public UserNotificationArgs(string message, System.Drawing.Image picture)
            {
                this.Message = message;
                this.Picture = picture;
            }
        }

        /// <summary>
        /// Forms currently shown; their Position values are the occupied slots.
        /// </summary>
        private readonly List<NotificationForm> _notificationList = new List<NotificationForm>();


        private NotificationForm _notification;

        public void AddNotification(NotificationForm notification)
        {
            // The slot is computed before the form joins the list. Subscribing to Disposed before
            // Show keeps the list in step with forms that close.
            notification.Position = GetValidPosition();
            _notification = notification;
            _notification.Disposed += OnFrmDisposed;
            _notification.Show();
            _notificationList.Add(_notification);
        }

        private int GetValidPosition()
        {
            var positionList = new List<int>();
            _notificationList.ForEach(x => positionList.Add(x.Position));

            var position = 0;
            // Returns the lowest of slots 1 through 10 not used by an open form; with forms in 1,
            // 2 and 4 it returns 3, and with all ten used it returns 0.
            if (Enumerable.Range(1, 10).Any(pos => !positionList.Contains(pos)))
            {
                position = Enumerable.Range(1, 10).First(pos => !positionList.Contains(pos));
            }
            return position;
        }

        private void OnFrmDisposed(object sender, EventArgs e)
        {
            var nf = (NotificationForm)sender;
            _notificationList.Remove(nf);
        }

        /// <summary>
        /// Fala uma mensagem na caixa de som
        /// </summary>
        /// <param name="message"></param>
        public void SpeekMessage(string message)
        {
            // Nothing is spoken for an empty message or when sound is disabled in the registry.
            if (string.Empty == message || !SingletonPattern<AppRegistry>.Instance.SoundEnable) return;

            using (var speaker = new System.Speech.Synthesis.SpeechSynthesizer())
            {
                // Speech is produced only when the voice named below is installed; otherwise the
                // method returns without sound.
                if (speaker.GetInstalledVoices().Where(item => item.VoiceInfo.Name == "ScanSoft Raquel_Full_22kHz").Count() > 0)
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        speaker.SetOutputToWaveStream(ms);
                        System.Speech.Synthesis.PromptBuilder builder = new System.Speech.Synthesis.PromptBuilder();
                        builder.StartVoice("ScanSoft Raquel_Full_22kHz");
                        builder.AppendText(message);
                        builder.EndVoice();

                        speaker.Speak(builder);

                        // The synthesizer left the stream positioned after the wave data, so it is
                        // rewound before the player reads it.
                        ms.Position = 0;

                        SoundPlayer player = new SoundPlayer(ms);
                        player.Play();
                    }
                }
            }
        }
    }
}
