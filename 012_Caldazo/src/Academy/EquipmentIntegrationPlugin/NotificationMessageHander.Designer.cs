using System;
using System.Windows.Forms;

namespace Caldazo.Academy.EquipmentIntegrationPlugin
{
    public class NotificationMessageHander : System.Windows.Forms.Form
    { 
        private System.ComponentModel.IContainer components = null;

        public NotificationMessageHander()
        {
            InitializeComponent();
            AllDevicesManager.Instance.OnTurnstileHashActionPerformed += OnHashAcquiring;
            AllDevicesManager.Instance.OnNotifyPresence += OnNotifyPresence;
        }

        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                System.Windows.Forms.CreateParams param = base.CreateParams;
                param.ExStyle |= 0x80;
                return param;
            }
        }

        private void OnNotifyPresence(object sender, AllDevicesManager.NotifyPresenceArgs e)
        {
            if (e.PersonId > 0)
            {
                var person = new Academy.Lib.DataObjects.Person(e.PersonId);
                var message = string.Format("{0}\r\nCódigo:{1}\r\nPresença confirmada", person.Name, person.Code);
                if(e.EnumAccessError!=Academy.Lib.EnumsUtil.EnumAccessError.None)
                    message += string.Format("\r\n{0}", e.EnumAccessError.GetDescription());
                
                var speakMessage = string.Empty;
                if (person.Name.Split(' ').Length > 0)
                    speakMessage += person.Name.Split(' ')[0] + " sua presença foi confirmada";
                BeginInvoke(new MethodInvoker(() =>
                {
                    Academy.Lib.UserNotification.NotificationManager.Instance.SpeekMessage(speakMessage);
                    Academy.Lib.UserNotification.NotificationManager.Instance.AddNotification(
                        new Academy.Lib.UserNotification.FrmUserNotification
                        {
                            Message = message,
                            Picture = Academy.Lib.DataObjects.PersonPicture.SelectByPerson(person.Id).Picture,   
                            TimeShow = 5000,
                            MessageError = e.EnumAccessError
                        });
                }));
                
            }
            else
            {
                var speakMessage = "Aluno não identificado";
                BeginInvoke(new MethodInvoker(() =>
                {
                    Academy.Lib.UserNotification.NotificationManager.Instance.AddNotification(
                        new Academy.Lib.UserNotification.FrmUserNotification(Academy.Lib.EnumsUtil.EnumAccessError.NotIdentified)
                        {
                            Message = speakMessage,
                            Picture = null,
                            TimeShow=5000
                        });
                    
                    Academy.Lib.UserNotification.NotificationManager.Instance.SpeekMessage(speakMessage);
                }));
            }
        }

        bool IsBirthday(DateTime birthDate)
        {
            if (birthDate.Month == DateTime.Now.Month)
                return birthDate.Day == DateTime.Now.Day;
            return false;
        }
        private void OnHashAcquiring(object sender, Turnstile.TurnstileManager.ActionArgs e)
        {
            Academy.Lib.UserNotification.NotificationManager.UserNotificationArgs args =
                new Academy.Lib.UserNotification.NotificationManager.UserNotificationArgs
                {
                    Picture = Academy.Lib.DataObjects.PersonPicture.SelectByPerson(e.Action.PersonId).Picture,
                };

            string personCode = "Não identificado", speakMessage = string.Empty;
            Academy.Lib.DataObjects.Person person = null;

            string personName = string.Empty;
            if (e.Action.PersonId > 0)
            {
                person = new Academy.Lib.DataObjects.Person(e.Action.PersonId);
                personName = person.Name;
                personCode = person.Code.ToString();

                if (person.Name.Split(' ').Length > 0)
                {
                    speakMessage += person.Name.Split(' ')[0];
                }

            }
            var isBirthday = (person != null && IsBirthday(person.BirthDate));
            switch (e.Action.Situation)
            {
                case Academy.Lib.Util.TurnstileSituation.Denied:
                    {
                        if (e.Action.PersonId > 0)
                        {

                            if (Academy.Lib.RegistryData.AppRegistry.Instance.ReceiveAccessDeniedNotify)
                            {
                                speakMessage += " seu  acesso foi negado";
                                args.Message = string.Format(
                               "{0}\r\nCódigo: {1}\r\nCatraca:{2}\r\n{3}\r\n{4}",
                               personName,
                               personCode,
                               e.Action.ProviderName,
                               "Acesso Negado",
                               e.Action.MessageError.GetDescription());

                                BeginInvoke(new MethodInvoker(() =>
                                {
                                    Academy.Lib.UserNotification.NotificationManager.Instance.AddNotification(
                                        new Notification.FrmAccessControlNotification(e.Action.MessageError)
                                        {
                                            Message = args.Message,
                                            Picture = args.Picture,
                                            TimeShow = 10000,
                                            AccessTicketId = e.Action.AccessTicketId,
                                            ProviderId = e.Action.ProviderId,
                                            IsBirthday = isBirthday
                                        });
                                  }));

                                if (e.Action.Sound)
                                    BeginInvoke(new MethodInvoker(() =>
                                    {
                                        Academy.Lib.UserNotification.NotificationManager.Instance.SpeekMessage(speakMessage);
                                  }));
                            }
                        }
                        else
                        {

                            if (Academy.Lib.RegistryData.AppRegistry.Instance.ReceiveNotIdentifiedNotify)
                            {
                                speakMessage = "Você não foi identificado";
                                args.Message =string.Format(
                               "Pessoa não identificada\r\nCatraca:{0}\r\n{1}\r\n{2}",
                               e.Action.ProviderName,
                               "Acesso Negado",
                               e.Action.MessageError.GetDescription());


                                BeginInvoke(new MethodInvoker(() =>
                                {
                                    Academy.Lib.UserNotification.NotificationManager.Instance.AddNotification(
                                        new Notification.FrmAccessControlNotification(e.Action.MessageError)
                                        {
                                            Message = args.Message,
                                            Picture = args.Picture,
                                            TimeShow = 10000,
                                            AccessTicketId = e.Action.AccessTicketId,
                                            ProviderId = e.Action.ProviderId,
                                            IsBirthday = isBirthday
                                        });
                                }));

                                if (e.Action.Sound)
                                    BeginInvoke(new MethodInvoker(() =>
                                    {
                                        Academy.Lib.UserNotification.NotificationManager.Instance.SpeekMessage(speakMessage);
                                  }));
                            }
                        }
                        break;

                    }
                case Academy.Lib.Util.TurnstileSituation
                .ExclusiveGrantedPdv:
                    {

                        if (Academy.Lib.RegistryData.AppRegistry.Instance.ReceiveAccessGrantedNotify)
                        {
                            speakMessage += " seu  acesso foi concedido";
                            args.Message = string.Format(
                            "{3}\r\nCatraca '{0}':\r\n{1}\r\nCódigo: {2}",
                             e.Action.ProviderName,
                             "Acesso concedido",
                             personCode,
                             personName);

                            if (e.Action.MessageError > 0)
                                args.Message += "\r\n" + e.Action.MessageError.GetDescription();

                            BeginInvoke(new MethodInvoker(() =>
                            {
                                var form = new Academy.Lib.UserNotification.FrmUserNotification(e.Action.MessageError);

                                form.Message = args.Message;
                                form.Picture = args.Picture;
                                form.IsBirthday = isBirthday;
                                Academy.Lib.UserNotification.NotificationManager.Instance.AddNotification(form);
                            }));

                            if (e.Action.Sound)
                                BeginInvoke(new MethodInvoker(() =>
                                {
                                    Academy.Lib.UserNotification.NotificationManager.Instance.SpeekMessage(speakMessage);
                                }));
                        }
                        break;
                    }
            }
        }

        internal void Terminate()
        {
            try
            {
                AllDevicesManager.Instance.OnTurnstileHashActionPerformed -= OnHashAcquiring;
                AllDevicesManager.Instance.OnNotifyPresence -= OnNotifyPresence;
                BeginInvoke(new MethodInvoker(Close));
            }
            catch
            {
                //Nao deve haver erros
            }
        }

        public void AddNotification(Academy.Lib.UserNotification.NotificationForm frmNotification)
        {
            this.BeginInvoke(new MethodInvoker(() =>
            {
                Academy.Lib.UserNotification.NotificationManager.Instance.AddNotification(frmNotification);
            }));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // NotificationMessageHander
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1, 1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "NotificationMessageHander";
            this.Opacity = 0D;
            this.ShowInTaskbar = false;
            this.Text = "Teldazo Notificações Assincronas";
            this.ResumeLayout(false);

        }
    }
}
