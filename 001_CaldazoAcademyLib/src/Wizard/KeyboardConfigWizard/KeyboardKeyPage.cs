using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Wizard.NetworkConfigWizard;
using KeyboardHook;

namespace Caldazo.Academy.Lib.Wizard.KeyboardConfigWizard
{
    /// <summary>
    /// Waits for a key on one of the keyboards (the numeric keypad or the conventional keyboard)
    /// and records the device it came from.
    /// </summary>
    public class KeyboardKeyPage : ModelPage
    {
        /// <summary>
        /// This data is shared by every page of the wizard and keeps the page instances, so going
        /// back shows the same page with its captured device.
        /// </summary>
        private readonly KeyboardConfigData _keyboardConfigData;
        private readonly bool _isNumeric;

        private System.ComponentModel.IContainer components = null;
        private KeyboardWatcher keyboardWatcher;
        private PictureBox pbKeyboard;
        private Label lblInstruction;
        private Label lblKeyPressed;

        public KeyboardKeyPage(KeyboardConfigData keyboardConfigData, bool isNumeric)
        {
            _keyboardConfigData = keyboardConfigData;
            _isNumeric = isNumeric;
            InitializeComponent();

            lblTitle.Text = isNumeric ? "Teclado numérico" : "Teclado convencional";
            lblDescription.Text = isNumeric
                                      ? "Pressione uma tecla no teclado numérico usado pelos alunos."
                                      : "Pressione uma tecla no teclado convencional deste computador.";
            lblInstruction.Text = lblDescription.Text + "\r\n\r\nQuando a tecla for reconhecida, clique em \"Avançar\".";
            pbKeyboard.Image = isNumeric ? Properties.Resources.NumericKeyboard : Properties.Resources.ConventionalKeyboard;
        }

        public override void UpdateData(bool isPrior)
        {
            Context.HasPrior = true;
            // Forward is enabled on arrival only if a device was already recorded, for example
            // when the user returns with Prior.
            Context.HasForward = DeviceName != null;
            Context.HasCancel = true;
            Context.HasFinish = false;
        }

        private string DeviceName
        {
            get { return _isNumeric ? _keyboardConfigData.NumericKeyboardDeviceName : _keyboardConfigData.ConventionalKeyboardDeviceName; }
        }

        private void OnUniversalKeyEvent(object sender, KeyboardWatcherArgs e)
        {
            // Only while this page is the one shown.
            if (Parent == null || e.KeyEvent != KeyboardWatcherArgs.KeyEvents.KeyDown)
                return;

            // A later key press overwrites the earlier one; the last key wins.
            if (_isNumeric)
            {
                _keyboardConfigData.NumericKeyboardDeviceName = e.DeviceName;
                _keyboardConfigData.NumericKeyboardKeyPressedName = e.KeyPressed.ToString();
            }
            else
            {
                _keyboardConfigData.ConventionalKeyboardDeviceName = e.DeviceName;
                _keyboardConfigData.ConventionalKeyboardKeyPressedName = e.KeyPressed.ToString();
            }

            lblKeyPressed.Text = string.Format("Tecla \"{0}\" reconhecida no dispositivo {1}.", e.KeyPressed, e.DeviceName);
            Context.HasForward = true;
        }

        public override void Cancel()
        {
        }

        public override void Prior()
        {
            // The numeric page goes back to the welcome page, and the conventional page goes back
            // to the numeric page.
            if (_isNumeric)
                Context.ShowPage(_keyboardConfigData.WelcomePage, true);
            else
                Context.ShowPage(_keyboardConfigData.NumericKeyboardPage, true);
        }

        public override void Forward()
        {
            if (_isNumeric)
            {
                // The page is created once and reused, so a device captured earlier survives Prior
                // and Forward.
                if (_keyboardConfigData.ConventionalKeyboardPage == null)
                    _keyboardConfigData.ConventionalKeyboardPage = new KeyboardKeyPage(_keyboardConfigData, false);
                Context.ShowPage(_keyboardConfigData.ConventionalKeyboardPage, false);
            }
            else
            {
                if (_keyboardConfigData.SuccessPage == null)
                    _keyboardConfigData.SuccessPage = new SuccessPage(_keyboardConfigData);
                Context.ShowPage(_keyboardConfigData.SuccessPage, false);
            }
        }

        /// <summary>
        /// The keyboard watcher was created inside components, so it is disposed together with this
        /// page.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            this.keyboardWatcher = new KeyboardHook.KeyboardWatcher(this.components);
            this.pbKeyboard = new System.Windows.Forms.PictureBox();
            this.lblInstruction = new System.Windows.Forms.Label();
            this.lblKeyPressed = new System.Windows.Forms.Label();
            this.pnlUserArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbKeyboard)).BeginInit();
            this.SuspendLayout();
            // 
            // keyboardWatcher
            // 
            this.keyboardWatcher.OnUniversalKeyEvent += new KeyboardHook.KeyboardWatcherHandler(this.OnUniversalKeyEvent);
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.lblKeyPressed);
            this.pnlUserArea.Controls.Add(this.lblInstruction);
            this.pnlUserArea.Controls.Add(this.pbKeyboard);
            // 
            // pbKeyboard
            // 
            this.pbKeyboard.Location = new System.Drawing.Point(13, 14);
            this.pbKeyboard.Name = "pbKeyboard";
            this.pbKeyboard.Size = new System.Drawing.Size(140, 140);
            this.pbKeyboard.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbKeyboard.TabIndex = 0;
            this.pbKeyboard.TabStop = false;
            // 
            // lblInstruction
            // 
            this.lblInstruction.Location = new System.Drawing.Point(170, 14);
            this.lblInstruction.Name = "lblInstruction";
            this.lblInstruction.Size = new System.Drawing.Size(369, 80);
            this.lblInstruction.TabIndex = 1;
            // 
            // lblKeyPressed
            // 
            this.lblKeyPressed.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblKeyPressed.Location = new System.Drawing.Point(170, 110);
            this.lblKeyPressed.Name = "lblKeyPressed";
            this.lblKeyPressed.Size = new System.Drawing.Size(369, 44);
            this.lblKeyPressed.TabIndex = 2;
            this.lblKeyPressed.Text = "Aguardando uma tecla...";
            // 
            // KeyboardKeyPage
            // 
            this.Name = "KeyboardKeyPage";
            this.pnlUserArea.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbKeyboard)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
