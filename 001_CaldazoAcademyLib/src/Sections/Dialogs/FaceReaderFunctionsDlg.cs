/*
 * Lets an operator run face-reader operations for one person: capture, upload, recover or delete a
 * face on the first turnstile whose type is 1. On load it reads the person's code and name from
 * the database, draws their stored picture and subscribes to the device manager's result event,
 * and closing unsubscribes. Each button sends the same Hashtable of code, name and a fresh
 * tick-based identifier through SetTurnstileState with a different situation.
 * Manager_ResultCommand acts only on replies carrying the last identifier sent: it toggles the
 * buttons, redraws the picture on success and shows a message chosen by command number.
 */
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Entities;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Properties;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Patterns;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.Sections.Dialogs
{
    public class FaceReaderFunctionsDlg : Form
    {
        long _code;
        string _personName;
        long _personId;

        /// <summary>
        /// Ticks of the most recent request; every button click overwrites it, so replies to
        /// earlier requests no longer match and are ignored.
        /// </summary>
        long _currentIdentifier;

        private IContainer components;
        private Button btnCaptureFace;
        private Button btnRemoveFace;
        private Button btnOk;
        private Button btnSendFace;
        private PictureBox pbPicture;
        private Button btnRecoverFace;

        public FaceReaderFunctionsDlg(long personId)
        {
            _personId = personId;
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            using(var ctx = AllThingsManager.Instance.GetIntelliContext())
            {
                var person = ctx.Context.Persons.Find(_personId);

                // If no person is found, _code stays 0 and _personName stays null, and the buttons
                // still send those values.
                if (person != null)
                {
                    _code = person.Code ?? 0;
                    _personName = person.Name;
                }
            }

            ShowPersonPicture();

            // Paired with the removal in OnClosing; without it the manager's event would keep a
            // reference to this dialog and call it after it closes.
            Devices.Instance.Manager.OnResultCommand += Manager_ResultCommand;
        }

        private void Manager_ResultCommand(string identifier, bool success, string message, int command)
        {
            // The event carries the identifier as a string, so the stored ticks value is compared
            // in its decimal text form.
            if (_currentIdentifier.ToString() == identifier)
            {
                // Command 1000 keeps the buttons disabled while the device is still working; any
                // other command ends the request and re-enables them.
                if (command == 1000)
                {
                    EnableAll(false);
                }
                else
                {
                    if (success)
                    {
                        EnableAll(true);
                        // Posted with BeginInvoke because ShowPersonPicture replaces pbPicture's
                        // image, which belongs to the UI thread.
                        this.BeginInvoke((Action)ShowPersonPicture);

                        if (command == 10001)
                            MessageBox.Show("Cadastro efetuado com sucesso");
                        else if (command == 10002)
                            MessageBox.Show("Transferencia efetuada com sucesso");
                        else if (command == 10003)
                            MessageBox.Show("Face apagada com sucesso");
                        else if (command == 10005)
                            MessageBox.Show("Face recuperada com sucesso");
                    }
                    else
                    {
                        // On failure the buttons come back and the device's own message is shown.
                        EnableAll(true);

                        MessageBox.Show(message, "Erro no cadastro");
                    }
                }
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            Devices.Instance.Manager.OnResultCommand -= Manager_ResultCommand;
            base.OnClosing(e);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

        private void btnCaptureFace_Click(object sender, EventArgs e)
        {
            // When several turnstiles have type 1, only the first one returned is used.
            var turnstilesFace = Turnstile.SelectAll().FirstOrDefault(x => x.TurnstileType == 1);
            
            if (turnstilesFace != null)
            {
                Hashtable coordinates = new Hashtable();

                // DateTime.Now.Ticks counts 100-nanosecond units, so two clicks almost never get
                // the same identifier.
                _currentIdentifier = DateTime.Now.Ticks;

                coordinates["code"] = _code;
                coordinates["name"] = _personName;
                coordinates["identifier"] = _currentIdentifier;

                var device = Devices.Instance.Manager;

                if (device != null)
                {
                    // Only capture disables the buttons here; the other three actions leave them
                    // enabled until a reply arrives.
                    device.SetTurnstileState(turnstilesFace.Id, TurnstileSituation.StartCaptureFace, EnumAccessError.None, coordinates);
                    EnableAll(false);
                }
            }
            else
            {
                MessageBox.Show("Não foi encontrada em seu sistema uma catraca de reconhecimento de face");
                EnableAll(true);
            }
        }

        /// <summary>
        /// Posts the change with BeginInvoke so it can be called from the result handler's thread;
        /// this needs the form's handle to exist.
        /// </summary>
        private void EnableAll(bool state)
        {
            this.BeginInvoke((Action)(() =>
            {
                btnCaptureFace.Enabled = state;
                btnRemoveFace.Enabled = state;
                btnSendFace.Enabled = state;
                btnRecoverFace.Enabled = state;
            }));
        }

        /// <summary>
        /// Renders into a new bitmap the size of pbPicture: a stored picture is drawn at the
        /// rectangle the helper returns for its aspect ratio, otherwise the avatar resource is
        /// stretched over the whole area.
        /// </summary>
        protected void ShowPersonPicture()
        {
            var personPicture = PersonPicture.SelectByPerson(_personId);

            var image = personPicture.Picture;

            Bitmap bitmap = new Bitmap(pbPicture.Width, pbPicture.Height);

            Graphics graphics = Graphics.FromImage(bitmap);

            if (image != null)
            {
                var rect = CalcsUtil.GetRectInsideSameAspectRatio(image.Width, image.Height, pbPicture.Width, pbPicture.Height, true);

                graphics.DrawImage(image, rect.X, rect.Y, rect.Width, rect.Height);
            }
            else
                graphics.DrawImage(Properties.Resources.avatar, 0, 0, pbPicture.Width, pbPicture.Height);

            pbPicture.Image = bitmap;
        }

        /// <summary>
        /// Asks the face turnstile to delete this person's face; the reply comes back through
        /// Manager_ResultCommand as command 10003.
        /// </summary>
        private void btnRemoveFace_Click(object sender, EventArgs e)
        {
            var turnstilesFace = Turnstile.SelectAll().FirstOrDefault(x => x.TurnstileType == 1);

            if (turnstilesFace != null)
            {
                Hashtable coordinates = new Hashtable();

                _currentIdentifier = DateTime.Now.Ticks;

                coordinates["code"] = _code;
                coordinates["name"] = _personName;
                coordinates["identifier"] = _currentIdentifier;

                var device = Devices.Instance.Manager;

                if (device != null)
                    device.SetTurnstileState(turnstilesFace.Id, TurnstileSituation.RemoveUserFace, EnumAccessError.None, coordinates);
            }
            else
            {
                MessageBox.Show("Não foi encontrada em seu sistema uma catraca de reconhecimento de face");
            }
        }

        /// <summary>
        /// The success reply for this upload is command 10002.
        /// </summary>
        private void btnSendFace_Click(object sender, EventArgs e)
        {
            // UPLOAD para Face

            var turnstilesFace = Turnstile.SelectAll().FirstOrDefault(x => x.TurnstileType == 1);

            if (turnstilesFace != null)
            {
                Hashtable coordinates = new Hashtable();

                _currentIdentifier = DateTime.Now.Ticks;

                coordinates["code"] = _code;
                coordinates["name"] = _personName;
                coordinates["identifier"] = _currentIdentifier;

                var device = Devices.Instance.Manager;

                if (device != null)
                    device.SetTurnstileState(turnstilesFace.Id, TurnstileSituation.TransferUserFace, EnumAccessError.None, coordinates);
            }
            else
            {
                MessageBox.Show("Não foi encontrada em seu sistema uma catraca de reconhecimento de face");
            }
        }
        /// <summary>
        /// Wired to Load in InitializeComponent; OnLoad calls base.OnLoad first, so this handler
        /// runs before the database read.
        /// </summary>
        private void FaceReaderFunctionsDlg_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Asks the face turnstile to send back the stored face; on success, command 10005, the
        /// picture box is redrawn from PersonPicture.
        /// </summary>
        private void btnRecoverFace_Click(object sender, EventArgs e)
        {
            var turnstilesFace = Turnstile.SelectAll().FirstOrDefault(x => x.TurnstileType == 1);

            if (turnstilesFace != null)
            {
                Hashtable coordinates = new Hashtable();

                _currentIdentifier = DateTime.Now.Ticks;

                coordinates["code"] = _code;
                coordinates["name"] = _personName;
                coordinates["identifier"] = _currentIdentifier;

                var device = Devices.Instance.Manager;

                if (device != null)
                    device.SetTurnstileState(turnstilesFace.Id, TurnstileSituation.RecoverFace, EnumAccessError.None, coordinates);
            }
            else
            {
                MessageBox.Show("Não foi encontrada em seu sistema uma catraca de reconhecimento de face");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnOk's DialogResult of OK closes the form when it is shown with ShowDialog, so it needs
        /// no click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCaptureFace = new Button();
            this.btnRemoveFace = new Button();
            this.btnOk = new Button();
            this.btnSendFace = new Button();
            this.pbPicture = new PictureBox();
            this.btnRecoverFace = new Button();
            ((ISupportInitialize)(this.pbPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCaptureFace
            // 
            this.btnCaptureFace.Location = new Point(20, 22);
            this.btnCaptureFace.Margin = new Padding(2);
            this.btnCaptureFace.Name = "btnCaptureFace";
            this.btnCaptureFace.Size = new Size(214, 40);
            this.btnCaptureFace.TabIndex = 0;
            this.btnCaptureFace.Text = "Capturar foto no Leitor de Face";
            this.btnCaptureFace.UseVisualStyleBackColor = true;
            this.btnCaptureFace.Click += new EventHandler(this.btnCaptureFace_Click);
            // 
            // btnRemoveFace
            // 
            this.btnRemoveFace.Location = new Point(20, 196);
            this.btnRemoveFace.Margin = new Padding(2);
            this.btnRemoveFace.Name = "btnRemoveFace";
            this.btnRemoveFace.Size = new Size(214, 40);
            this.btnRemoveFace.TabIndex = 1;
            this.btnRemoveFace.Text = "Apagar foto no Leitor de Face";
            this.btnRemoveFace.UseVisualStyleBackColor = true;
            this.btnRemoveFace.Click += new EventHandler(this.btnRemoveFace_Click);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(20, 282);
            this.btnOk.Margin = new Padding(2);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(214, 40);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "Fechar";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnSendFace
            // 
            this.btnSendFace.Location = new Point(20, 75);
            this.btnSendFace.Margin = new Padding(2);
            this.btnSendFace.Name = "btnSendFace";
            this.btnSendFace.Size = new Size(214, 40);
            this.btnSendFace.TabIndex = 3;
            this.btnSendFace.Text = "Enviar foto para o Leitor de Face";
            this.btnSendFace.UseVisualStyleBackColor = true;
            this.btnSendFace.Click += new EventHandler(this.btnSendFace_Click);
            // 
            // pbPicture
            // 
            this.pbPicture.Location = new Point(270, 22);
            this.pbPicture.Name = "pbPicture";
            this.pbPicture.Size = new Size(498, 349);
            this.pbPicture.TabIndex = 4;
            this.pbPicture.TabStop = false;
            // 
            // btnRecoverFace
            // 
            this.btnRecoverFace.Location = new Point(20, 135);
            this.btnRecoverFace.Margin = new Padding(2);
            this.btnRecoverFace.Name = "btnRecoverFace";
            this.btnRecoverFace.Size = new Size(214, 40);
            this.btnRecoverFace.TabIndex = 5;
            this.btnRecoverFace.Text = "Trazer foto do Leitor de Face";
            this.btnRecoverFace.UseVisualStyleBackColor = true;
            this.btnRecoverFace.Click += new EventHandler(this.btnRecoverFace_Click);
            // 
            // FaceReaderFunctionsDlg
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(813, 416);
            this.Controls.Add(this.btnRecoverFace);
            this.Controls.Add(this.pbPicture);
            this.Controls.Add(this.btnSendFace);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnRemoveFace);
            this.Controls.Add(this.btnCaptureFace);
            this.Margin = new Padding(2);
            this.Name = "FaceReaderFunctionsDlg";
            this.Text = "FaceReaderFunctionsDlg";
            this.Load += new EventHandler(this.FaceReaderFunctionsDlg_Load);
            ((ISupportInitialize)(this.pbPicture)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
