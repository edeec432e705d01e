/*
 * A full-screen self-service window where a pupil identifies by a numeric code or by fingerprint,
 * which records attendance and opens the pupil's printable workout fiche in a second dialog. Typed
 * digits arrive from the keyboard hook through SendKey or from the on-screen keypad, and Return or
 * Enter resolves them to a pupil id. Fingerprint matches arrive through SendPersonId. While the
 * fiche dialog is visible, incoming keys and pupil ids are handed to it instead of being handled
 * here. The form registers as a keyboard (and optionally biometric) observer in OnLoad and
 * unregisters in OnClosing.
 */
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Interfaces;
using Caldazo.Academy.Lib.Print;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Extensions;
using KeyboardHook;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Dialogs
{
    public class DlgSelfService : Form, IKeyboardIdentifier, IBioIdentifier
    {
        /// <summary>
        /// Created once in the constructor and reused; its Visible state decides whether input is
        /// handled here or forwarded to it.
        /// </summary>
        private readonly DlgSelfServiceFiche _dlgSelfServiceFiche;
        /// <summary>
        /// Digit buffer for hooked key presses; SendKey rewrites it through GetCleanCode after
        /// every edit, so it only ever holds digits.
        /// </summary>
        private string _strNumber = string.Empty;
        private IContainer components;
        private Panel pnlTitle;
        protected PictureBox picIcon;
        private Panel panel1;
        private Label label1;
        private ControlsLib.NumericKeyboard.NumericKeyboard numericKeyboard1;
        /// <summary>
        /// Prefix for every status text shown in label1; the constructor may replace it according
        /// to the registry flags.
        /// </summary>
        private string defaultMessage = "Digite seu Código:";

        public DlgSelfService()
        {
            InitializeComponent();
            pnlTitle.ControlBorderEx(Border3DSide.Bottom, Border3DStyle.Etched);
            if (AppRegistry.Instance.TotemBiometric)
            {
                // Only set when biometrics are enabled; otherwise ProviderName stays null.
                ProviderName = Devices.Instance.Manager.SelectBioProvider();
            }
            
            if (AppRegistry.Instance.TotemTouchscreen)
            {
                numericKeyboard1.Visible = true;
                numericKeyboard1.OnChangeNumericText += NumericKeyboard1_OnChangeNumericText;
                numericKeyboard1.OnNumericKeyboardEnter += NumericKeyboard1_OnNumericKeyboardEnter;
            }
            else
            {
                numericKeyboard1.Visible = false;
            }

            // With keyboard and biometrics both enabled the prompt mentions both; with biometrics
            // alone it asks only for the finger. In every other case, including touchscreen only,
            // the code prompt stays.
            if (AppRegistry.Instance.TotemKeyboard && AppRegistry.Instance.TotemBiometric)
            {
                defaultMessage = "Digite seu código ou posicione seu dedo no leitor:";
            }else if(AppRegistry.Instance.TotemBiometric)
            {
                defaultMessage = "Posicione seu dedo no leitor:";
            }
            

            // len is always true, so this block always runs.
            var len = true;
            if (len)
            {
                WindowState = FormWindowState.Normal;
                // Moves the form to the first non-primary screen, or to the primary screen when
                // only one exists. Bounds are set while the form is Normal so that maximizing
                // happens on that screen.
                Load += (o, args) =>
                {
                    var secondaryScreen = Screen.AllScreens.FirstOrDefault(screen => screen != Screen.PrimaryScreen) ?? Screen.PrimaryScreen;
                    var rect = secondaryScreen.Bounds;
                    SetBounds(rect.X, rect.Y, rect.Width, rect.Height);
                    WindowState = FormWindowState.Maximized;
                };
            }

            // The two trailing newlines keep the layout the same as when a code or error line is
            // shown below the prompt.
            label1.Text = string.Format(defaultMessage + "{0}", "\n\n");
            _dlgSelfServiceFiche = new DlgSelfServiceFiche();
        }

        public Form LastActiveForm { get; set; }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            Devices.Instance.Manager.UnregisterKeyboardObserver(this);
            if (AppRegistry.Instance.TotemBiometric)
            {
                Devices.Instance.Manager.UnregisterBioObserver(this);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Devices.Instance.Manager.RegisterKeyboardObserver(this);
            if (AppRegistry.Instance.TotemBiometric)
            {
                Devices.Instance.Manager.RegisterBioObserver(this);
            }
        }

        /// <summary>
        /// Keeps only the digits and converts them to long, for example "12a3" becomes 123. An
        /// empty result or a value beyond the long range makes Convert throw, and the method then
        /// returns 0.
        /// </summary>
        private long GetCleanCode(string strNumber)
        {
            var strCleanNumber = string.Empty;
            const string validCharacters = "1234567890";

            foreach (var t in strNumber)
            {
                if (validCharacters.IndexOf(t) >= 0)
                {
                    strCleanNumber += t;
                }
            }

            long code;

            try
            {
                code = Convert.ToInt64(strCleanNumber);
            }
            catch (Exception)
            {
                code = 0;
            }

            return code;
        }

        public void SendKey(KeyboardWatcherArgs e)
        {
            if (!_dlgSelfServiceFiche.Visible)
            {
                // The hook may call SendKey off the UI thread, so label and buffer work is queued
                // onto this form's thread.
                BeginInvoke(new Action(() =>
                {
                    if (e.KeyPressed == Keys.Return)
                    {
                        var val = GetCleanCode(_strNumber);
                        // The buffer is cleared before the lookup, so the next attempt starts
                        // empty whether or not the pupil is found.
                        _strNumber = string.Empty;

                        var pupilId = Pupil.GetFromCode(val);

                        // A non-positive id means no pupil. An empty buffer gives code 0 and ends
                        // up here.
                        if (pupilId > 0)
                        {
                            OpenFiche(pupilId);
                        }
                        else
                        {
                            label1.Text = defaultMessage + "\n\nAluno inexistente !!!";
                            label1.Update();
                        }
                    }
                    else
                    {
                        if (e.KeyPressed == Keys.Back || e.KeyPressed == Keys.Delete)
                        {
                            if (_strNumber.Length >= 1)
                            {
                                _strNumber = _strNumber.Substring(0, _strNumber.Length - 1);
                            }
                        }
                        else
                        {
                            // The appended character is re-cleaned on the next step, so non-digit
                            // keys are dropped. The round trip through long also strips leading
                            // zeros ("007" shows as "7"), and an emptied buffer displays "0".
                            _strNumber += e.KeyChar;
                        }

                        _strNumber = GetCleanCode(_strNumber).ToString();
                        label1.Text = defaultMessage + "\n\n" + _strNumber;
                        label1.Update();
                    }
                }));
            }
            else
            {
                _dlgSelfServiceFiche.SendKey(e);
            }
        }

        /// <summary>
        /// Attendance and enrollment history are written before the fiche lookup, so they are
        /// recorded even when the "Aluno sem treino" message is shown.
        /// </summary>
        private void OpenFiche(long pupilId)
        {
            PupilUtil.RegisterFrequency(pupilId, AppRegistry.Instance.BodyBuilderMainActivityId);

            var activityId = AppRegistry.Instance.BodyBuilderMainActivityId;
            var teacherId = new Pupil(pupilId).TeacherEmployeeId;

            PupilUtil.UpdateEnrollHistoryWithoutClass(
                pupilId,
                activityId,
                teacherId, Constants.PupilStatus.Normal);

            var fiche = PrintFiche.GetFicheToPrint(pupilId);
            if (fiche != null)
            {
                _dlgSelfServiceFiche.FicheId = fiche.Id;
                // Resets the label to the bare prompt, without the trailing blank lines.
                label1.Text = defaultMessage;
                _dlgSelfServiceFiche.ShowWithoutFocus();
            }
            else
            {
                label1.Text = defaultMessage + "\n\nAluno sem treino !!!";
                label1.Update();
            }
        }

        /// <summary>
        /// Called by the biometric observer. The pupil lookup runs on the calling thread, and UI
        /// work is queued through MainForm. An unrecognised person hides an open fiche dialog;
        /// otherwise it is opened or given the new pupil id.
        /// </summary>
        public void SendPersonId(long personId)
        {
            var pupil = Pupil.SelectByPerson(personId);
            if (pupil != null)
            {
                if (!_dlgSelfServiceFiche.Visible)
                {
                    MainForm.BeginInvoke(new Action(() =>
                    {
                        OpenFiche(pupil.Id);
                    }));
                }
                else
                {
                    MainForm.BeginInvoke(new Action(() =>
                    {
                        _dlgSelfServiceFiche.SendPupilId(pupil.Id);
                    }));
                }
            }
            else
            {
                if (_dlgSelfServiceFiche.Visible)
                {
                    MainForm.BeginInvoke(new Action(() =>
                    {
                        _dlgSelfServiceFiche.HideWithoutFocus();
                    }));
                }
            }
        }

        /// <summary>
        /// Prefers WaitThread.MainForm once its handle is created and falls back to this form, so
        /// BeginInvoke always has a target.
        /// </summary>
        public Form MainForm
        {
            get
            {
                var sp = WaitThread.MainForm;
                if (WaitThread.MainForm != null && WaitThread.MainForm.Created)
                {
                    return sp;
                }

                return this;
            }
        }
        public string ProviderName { get; set; }

        #region .: Teclado Numerico :.
        private void NumericKeyboard1_OnChangeNumericText(object sender, EventArgs e)
        {
            label1.Text = defaultMessage + "\n\n" + numericKeyboard1.NumericText;
            label1.Update();
        }

        /// <summary>
        /// Touch-keypad counterpart of the Return branch in SendKey. It reads and clears the keypad
        /// text instead of _strNumber.
        /// </summary>
        private void NumericKeyboard1_OnNumericKeyboardEnter(object sender, EventArgs e)
        {
            var code = GetCleanCode(numericKeyboard1.NumericText);
            numericKeyboard1.NumericText = string.Empty;

            var pupilId = Pupil.GetFromCode(code);

            if (pupilId > 0)
            {
                OpenFiche(pupilId);
            }
            else
            {
                label1.Text = defaultMessage + "\n\nAluno inexistente !!!";
                label1.Update();
            }
        }
        #endregion

        /// <summary>
        /// Releases designer components before the base Form disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the title panel sits on top, the prompt label below it, and the keypad
        /// fills the rest. The constructor later sets the keypad's visibility and the label text.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.numericKeyboard1 = new ControlsLib.NumericKeyboard.NumericKeyboard();
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.White;
            this.pnlTitle.Controls.Add(this.picIcon);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(665, 106);
            this.pnlTitle.TabIndex = 7;
            // 
            // picIcon
            // 
            this.picIcon.Image = global::Caldazo.Academy.BodyBuilderPlugin.Properties.Resources.logo_intellibody;
            this.picIcon.Location = new System.Drawing.Point(7, 3);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(320, 100);
            this.picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picIcon.TabIndex = 2;
            this.picIcon.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.numericKeyboard1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 247);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(665, 317);
            this.panel1.TabIndex = 9;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(0, 106);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(665, 141);
            this.label1.TabIndex = 10;
            this.label1.Text = "Digite seu Código:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numericKeyboard1
            // 
            this.numericKeyboard1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.numericKeyboard1.Location = new System.Drawing.Point(244, 15);
            this.numericKeyboard1.MaxLenght = 2147483647;
            this.numericKeyboard1.Name = "numericKeyboard1";
            this.numericKeyboard1.NumericText = "";
            this.numericKeyboard1.Size = new System.Drawing.Size(174, 290);
            this.numericKeyboard1.TabIndex = 0;
            // 
            // DlgSelfService
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(665, 564);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pnlTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "DlgSelfService";
            this.ShowInTaskbar = false;
            this.Text = "Auto Atendimento para Impressão de Treinos";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.pnlTitle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
