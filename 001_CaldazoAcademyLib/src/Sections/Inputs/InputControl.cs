/*
 * Provides a base WinForms panel for entering or editing one record: subclasses place their fields
 * in pnlUserArea and override OnConfirmClicked, OnCancelClicked and the LoadFields/AsyncLoadData
 * hooks. Assigning InputDataRow outside the Insert role starts an asynchronous load that reads the
 * row's ID column, calls AsyncLoadData, and hands the result back through UpdateGui to the
 * LoadFields overloads. Saved data goes to the owning ITableSection through RefreshTable,
 * RefreshRow and AddNewRow. Feedback appears in the docked message bar via ShowMessage and the
 * ErrorOn helpers. InputRole should be set before InputDataRow, because the row setter checks the
 * role at the moment of assignment.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib;
using Caldazo.Academy.Lib.Singleton;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using TalnoZa;
using TalnoZa.Messages;
using TalnoZa.Patterns;
using TalnoZa.Shortcuts;
using TalnoZa.Asynchronous;
using TalnoZa.ToolTips;
using Caldazo.Academy.Lib.Properties;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.Lib.Sections.Inputs
{
    /// <summary>
    /// Controle abstrato para construção de fields pane
    /// </summary>
    public class InputControl : UserControl, IShortcutControl
    {
        protected const int ONLY_MESSAGE_ID = 1;
                
        /// <summary>
        /// Optional owner; every call that forwards to it checks for null first, so a control with
        /// no owner just skips the table updates.
        /// </summary>
        private ITableSection _sectionOwner;

        /// <summary>
        /// Current role; it decides whether assigning a row starts a load and whether AddNewRow
        /// clears the stored row.
        /// </summary>
        private InputRoles mudtInputRole;
        /// <summary>
        /// Single row being edited; when it is null and mobjDataRows is set in the Edit role, the
        /// control is in mass-edit mode (see IsMultipleEdit).
        /// </summary>
        private DataRow mobjDataRow;
        private DataRow[] mobjDataRows;
        /// <summary>
        /// Stops LoadFields from starting a second asynchronous load while one is pending; every
        /// completion path of the callback clears it.
        /// </summary>
        private bool _loading;
        private MessageTypes _msgType;

        protected ControlsLib.Panel.GradientPanel pnlUserArea;
        protected Panel pnlButtons;
        protected Button btCancel;
        protected Button btConfirm;
        protected MessageControl msgCtrl;
        protected Panel plnMain;

        private Image mimgError = Properties.Resources.ErrorIcon16x16;

        /// <summary>
        /// Holds the shortcut tooltips registered through AddShortcutTip, which ShowShortcuts and
        /// HideShortcuts show and hide together.
        /// </summary>
        private MultipleToolTips mobjTooltips = new MultipleToolTips();

        private System.ComponentModel.IContainer components;

        #region Eventos
        /// <summary>
        /// Esse evento será gerado quando o usuário confirmar com sucesso
        /// qualquer operação dentro do controle
        /// </summary>
        public event EventHandler OnSuccessConfirmed;

        /// <summary>
        /// Subscriptions go straight to the message bar, so handlers receive link clicks from
        /// whatever message ShowMessage displayed last.
        /// </summary>
        public event LinkEventHandler LinkClicked
        {
            add { msgCtrl.LinkClicked += value; }
            remove { msgCtrl.LinkClicked -= value; }
        }
        #endregion

        #region Inicialização
        /// <summary>
        /// Construtor padrão
        /// </summary>
        public InputControl()
        {
            // InitializeComponent must run first because the tooltip calls below need btConfirm
            // and btCancel to exist; the tip texts match the keys that SolveShortcut handles.
            InitializeComponent();
            InitializeImages();
            AddShortcutTip(btConfirm, "<CTRL + F11>");
            AddShortcutTip(btCancel, "<CTRL + F12>");
        }

        
        private void InitializeImages()
        {
        }
        #endregion

        #region Propriedades
        /// <summary>
        /// Quando visible for true a mensagem está exibida, 
        /// quando false a mensagem está oculta.
        /// </summary>
        public bool MessageBoxVisible
        {
            // ShowMessage sets this flag to true and HideMessage sets it to false.
            get { return msgCtrl.Visible; }
        }

        /// <summary>
        /// Gera referência para o WizardSection que contém esse controle
        /// </summary>
        public ITableSection SectionOwner
        {
            get { return _sectionOwner; }
            set { _sectionOwner = value; }
        }

        /// <summary>
        /// Atribui o modo de utilização do input control
        /// </summary>
        public InputRoles InputRole
        {
            get { return mudtInputRole; }
            set
            {
                mudtInputRole = value;

                // Switching to Edit tints the end colour of the gradient panel light yellow;
                // nothing here resets the colour if the role later changes away from Edit.
                if (mudtInputRole == InputRoles.Edit)
                {
                    pnlUserArea.PageEndColor = System.Drawing.Color.LightYellow;

                    // A row that is already stored was assigned under the previous role, so
                    // setting Edit now is reported to the shared IntelliTreatment handler rather
                    // than loaded again.
                    if (InputDataRow != null)
                    {
                        Exception ex = new Exception("Erro na regra do InputCtrl - " + this.GetType().ToString());
                        SingletonPattern<IntelliTreatment>.Instance.Treat(ex, true, "", false);
                    }

                }
            }
        }

        /// <summary>
        /// Atribui o DataRow que será utilizado como fonte de carregamento dos
        /// campos que serão atualizados
        /// </summary>
        public DataRow InputDataRow
        {
            get { return mobjDataRow; }
            set
            {
                mobjDataRow = value;
                // Loading happens only when a non-null row arrives in the Edit or None role; in
                // the Insert role the fields stay blank, and assigning null stores null without
                // loading.
                if ((InputRole != InputRoles.Insert) && (mobjDataRow != null))
                {
                    LoadFields();
                }
            }
        }

        /// <summary>
        /// Atribui múltiplas linhas para edição
        /// </summary>
        public DataRow[] InputDataRows
        {
            get { return mobjDataRows; }
            set
            {
                mobjDataRows = value;
                // This test uses OR: any role other than Insert triggers the call, and so does
                // Insert when a single row is already stored. LoadFields itself does nothing
                // unless InputDataRow is non-null.
                if ((InputRole != InputRoles.Insert) || (mobjDataRow != null))
                {
                    LoadFields();
                }
            }
        }

        /// <summary>
        /// Determina se visualizará os controles de cancelamento
        /// </summary>
        public bool ShowCancel
        {
            get { return btCancel.Visible; }
            set
            {
                // When cancel is hidden, confirm moves into its slot (the rightmost position, X
                // 520 in the designer layout) so no gap is left; showing cancel again does not
                // move confirm back.
                if (!value)
                {
                    btConfirm.SetBounds(
                        btCancel.Bounds.X,
                        btCancel.Bounds.Y,
                        btCancel.Bounds.Width,
                        btCancel.Bounds.Height);
                }

                btCancel.Visible = value;
            }
        }

        public Button CancelButton
        {
            get { return btCancel; }
        }


        public Button ConfirmButton
        {
            get { return btConfirm; }
        }

        #endregion

        #region Eventos dos Controls
        private void InputControl_Load(object sender, EventArgs e)
        {
            
        }
        
        private void pnlMessages_Paint(object sender, PaintEventArgs e)
        {
        }

        private void pnlButtons_Paint(object sender, PaintEventArgs e)
        {
            // Draws an etched line along the top edge, then paints everything from y=29 down in
            // white under a raised line, which separates the buttons (y=3, 23 px high) from the
            // lower strip.
            ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, pnlButtons.Width, pnlButtons.Height), Border3DStyle.Etched, Border3DSide.Top);
            e.Graphics.FillRectangle(new SolidBrush(Color.White), new Rectangle(0, 29, pnlButtons.Width, pnlButtons.Height));
            ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 29, pnlButtons.Width, pnlButtons.Height), Border3DStyle.Bump, Border3DSide.Top);
        }

        private void btConfirm_Click(object sender, EventArgs e)
        {
            // Evita múltiplos cliques no evento
            this.Enabled = false;
            // Overrides run synchronously, so the control stays disabled for as long as they run,
            // including any dialogs they show.
            OnConfirmClicked();
            this.Enabled = true;
        }
        
        private void btCancel_Click(object sender, EventArgs e)
        {
            OnCancelClicked();
        }
        #endregion

        #region Manipulando botões
        /// <summary>
        /// Método abstrato para ser herdado
        /// </summary>
        protected virtual void OnConfirmClicked()
        {
        }
        /// <summary>
        /// Método abstrato para ser herdado
        /// </summary>
        protected virtual void OnCancelClicked()
        {
        }

        #endregion

        #region Rotinas
        #region Mensagens
        /// <summary>
        /// The overload pairs let subclasses report success for either kind of text box; focus
        /// returns to the given box so the user can go straight on to the next entry.
        /// </summary>
        protected void ShowRegisterSuccessfulMessage(HyperTextBox objHyperTextBox)
        {
            ShowMessage(MessageTypes.Info, "O cadastro foi realizado com sucesso!");
            objHyperTextBox.Focus();
        }
        
        protected void ShowEditionSuccessfulMessage(HyperTextBox objHyperTextBox)
        {
            ShowMessage(MessageTypes.Info, "A alteração foi realizada com sucesso!");
            objHyperTextBox.Focus();
        }

        protected void ShowRegisterSuccessfulMessage(TalnoZa.MeldelixText.MeldelixTextBox objHyperTextBox)
        {
            ShowMessage(MessageTypes.Info, "O cadastro foi realizado com sucesso!");
            objHyperTextBox.Focus();
        }

        protected void ShowEditionSuccessfulMessage(TalnoZa.MeldelixText.MeldelixTextBox objHyperTextBox)
        {
            ShowMessage(MessageTypes.Info, "A alteração foi realizada com sucesso!");
            objHyperTextBox.Focus();
        }
        
        public void ShowMessage(MessageTypes msgType, string title)
        {
            // The bar is hidden while its text, icon and type change, and it is shown again only
            // after all three are set.
            this.msgCtrl.Visible = false;
            msgCtrl.Message = title;            
            switch (msgType)
            {
                case MessageTypes.Error:
                    msgCtrl.MsgImage = Caldazo.Academy.Lib.Properties.Resources.ErrorIcon16x16;
                    break;
                case MessageTypes.Info:
                    msgCtrl.MsgImage = Caldazo.Academy.Lib.Properties.Resources.InfoIcon16x16;
                    break;
                case MessageTypes.Warning:
                    msgCtrl.MsgImage = Caldazo.Academy.Lib.Properties.Resources.WarningIcon16x16;
                    break;
            }

            // The cast maps by numeric value (Error 0, Warning 1, Info 2), so both enums must keep
            // the same order or the wrong style appears.
            msgCtrl.MsgType = (MessageControl.EnumMessageTypes)msgType;
            msgCtrl.Visible = true;
        }

        protected void HideMessage()
        {
            msgCtrl.Visible = false;
        }

        public MessageControl GetMessage()
        {
            return msgCtrl;
        }
        #endregion

        /// <summary>
        /// This method and the RefreshRow and AddNewRow helpers below all skip the owner call when
        /// no section owns the control.
        /// </summary>
        protected void RefreshTable()
        {
            if (_sectionOwner != null)
            {
                _sectionOwner.RefreshTable();
            }
        }

        protected virtual void RefreshRow(DataRow row)
        {
            if (_sectionOwner != null)
            {
                _sectionOwner.RefreshRow(row);
            }
        }

        protected void AddNewRow(DataRow row)
        {
            if (_sectionOwner != null)
            {
                _sectionOwner.AddNewRow(row);
            }
            // The saved row now belongs to the section: an insert panel starts a new record, so
            // nothing (a Refresh, Cancelar) reloads the saved one into it. A dialog's caller
            // still reads it.
            if (mudtInputRole == InputRoles.Insert && _sectionOwner is TableSectionControl)
            {
                mobjDataRow = null;
            }
        }

        /// <summary>
        /// This overload passes only the new ID and, unlike the DataRow overload, never clears the
        /// stored row.
        /// </summary>
        protected void AddNewRow(long id)
        {
            if (_sectionOwner != null)
            {
                _sectionOwner.AddNewRow(id);
            }
        }

        #region Validações Textuais
        /// <summary>
        /// Returns true for empty text, and with useTrim also for text made only of whitespace; for
        /// example, "  " gives true with trim and false without it.
        /// </summary>
        protected bool IsTextEmpty(Control control, bool useTrim)
        {
            string value = useTrim ? control.Text.Trim() : control.Text;
            return value.Length == 0;
        }

        /// <summary>
        /// Shows the message and returns true when the condition signals an error, so callers can
        /// write if (ErrorOnCondition(...)) return false; a false condition shows nothing and
        /// leaves any earlier message in place.
        /// </summary>
        protected bool ErrorOnCondition(bool condition, Control control, bool focus, string errorMessage)
        {
            if (condition)
            {
                ShowMessage(MessageTypes.Error, errorMessage);
                if (focus)
                {
                    control.Focus();
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Follows the same pattern as ErrorOnCondition, with IsTextEmpty as the condition.
        /// </summary>
        public bool ErrorOnTextEmpty(Control control, bool useTrim, bool focus, string errorMessage)
        {
            if (IsTextEmpty(control, useTrim))
            {
                ShowMessage(MessageTypes.Error, errorMessage);
                if (focus) control.Focus();
                return true;
            }
            return false;
        }
        #endregion

        #region Loaders
        #region Load Manager

        /// <summary>
        /// Receives the State produced by AsyncLoadData: a DataObjectRow goes to the typed
        /// LoadFields overload, any other non-null object goes to the object overload, and null
        /// loads nothing.
        /// </summary>
        protected virtual void UpdateGui(object state)
        {
            DataObjectRow row = (state as DataObjectRow);
            if (row != null)
            {
                LoadFields(row);
            }
            else if (state != null)
            {
                LoadFields(state);
            }
        }

        #endregion
        /// <summary>
        /// Carrega os campos do controle, utilizado quando o ação é de edição
        /// </summary>
        protected virtual void LoadFields(DataObjectRow row)
        {
        }

        protected virtual void LoadFields(object state)
        {
            
        }

        /// <summary>
        /// Utilize para fazer e retornar objetos de carga pesada, como as carga
        /// do sistema de arquivos ou de ana/texto de banco de dados
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        protected virtual object AsyncLoadData(object id)
        {
            // The result is wrapped together with the row ID and later passed to UpdateGui; the
            // default null means no fields are loaded.
            return null;
        }

        /// <summary>
        /// Carrega os campos do controle, utilizado quando a edição
        /// é feita, coletando os dados da DataRow
        /// </summary>
        protected virtual void LoadFields()
        {
            if (InputDataRow != null)
            {
                // A load that is already pending makes this call return; when that load completes
                // it compares IDs and restarts loading if the row changed meanwhile, so the newer
                // row still gets loaded.
                if (_loading)
                {
                    return;
                }

                _loading = true;
                // In cloud mode the control stays disabled until the load completes, so the user
                // cannot type into fields that are about to be overwritten.
                if (SingletonPattern<AllThingsManager>.Instance.IsCloud)
                {
                    Enabled = false;
                }

                // The ID is captured now because the row may be replaced before the callback runs.
                long id = Convert.ToInt64(InputDataRow["ID"]);
                SingletonPattern<AsynchronousActionManager>.Instance.Add(
                    () =>
                    {
                        var objectToUpdate = AsyncLoadData(id);
                        return new AsycInputControlObject { Id = id, State = objectToUpdate};
                    },
                    state =>
                    {
                        // If the result wrapper is null, or the row was cleared in the meantime,
                        // the callback only re-enables the control.
                        if ((state as AsycInputControlObject) != null && InputDataRow != null)
                        {
                            Action inputAction = () =>
                            {
                                // If the row was replaced during the load, this result is dropped
                                // and LoadFields starts again for the current row.
                                if (InputDataRow["ID"].Equals((state as AsycInputControlObject).Id))
                                {
                                    UpdateGui((state as AsycInputControlObject).State);
                                    Enabled = true;
                                    _loading = false;
                                }
                                else
                                {
                                    _loading = false;
                                    LoadFields();
                                }
                            };

                            // BeginInvoke needs a window handle, so until the handle exists the
                            // action runs directly on the calling thread.
                            if (Created)
                                BeginInvoke(inputAction);
                            else
                                inputAction();
                        }
                        else
                        {
                            _loading = false;
                            Action enableAction = () => { Enabled = true; };
                            if (Created)
                                BeginInvoke(enableAction);
                            else
                                enableAction();
                        }
                    });
            }
        }
        #endregion

        #region Shortcuts
        /// <summary>
        /// Adiciona um shortcut de teclado a um controle
        /// </summary>
        protected void AddShortcutTip(Control control, string tip)
        {
            mobjTooltips.Add(control, tip);
        }

        protected void RemoveShortcutTip(Control control, string tip)
        {
            mobjTooltips.Remove(control);
        }

        /// <summary>
        /// Envia um shortcut para os controles filhos do input
        /// </summary>
        public virtual void SolveShortcut(object sender, KeyEventArgs e)
        {
            // Only Ctrl combinations are handled. Ctrl+F11 and Ctrl+F12 act like the buttons; any
            // other Ctrl key is passed to ShortcutSender for the child controls and returns before
            // SuppressKeyPress, so those keys keep their normal handling.
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.F11:
                        // Calling the click handler keeps the disable/enable guard, and it runs
                        // even when the button itself is hidden or disabled.
                        btConfirm_Click(this, EventArgs.Empty);
                        break;
                    case Keys.F12:
                        btCancel_Click(this, EventArgs.Empty);
                        break;
                    default:
                        ShortcutSender.Send(sender, e, this.Controls);
                        return;
                }

                //Para evitar o sound beep
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Exibe os tooltips associados ao shortcut
        /// </summary>
        public void ShowShortcuts()
        {
            mobjTooltips.ShowAll();
        }

        /// <summary>
        /// Escode os tooltips
        /// </summary>
        public void HideShortcuts()
        {
            mobjTooltips.HideAll();
        }        
        #endregion

        #region Closing Behaviors
        public bool CanClose
        {
            get;
            set;
        }

        protected void CallOnSuccessConfirmed(EventArgs e)
        {
            // Copying the delegate to a local before the null check keeps a handler removed
            // between the test and the call from causing a null invocation.
            EventHandler eh = OnSuccessConfirmed;

            if (eh != null)
            {
                eh(this, e);
            }
        }
        #endregion

        /// <summary>
        /// Define se o input será usado para edição em massa
        /// </summary>
        protected bool IsMultipleEdit
        {
            get
            {
                // Mass edit means the Edit role with a row array but no single row; for example,
                // InputDataRows set with InputDataRow null gives true, and assigning a single row
                // turns it off.
                return mobjDataRow == null && mudtInputRole == InputRoles.Edit && mobjDataRows != null;
            }
        }

        /// <summary>
        /// Tipos de roles para um input control
        /// </summary>
        public enum InputRoles
        {
            Insert,
            Edit,
            None
        }

        /// <summary>
        /// Tipos de mensagens que podem ser visualizados
        /// </summary>
        public enum MessageTypes
        {
            Error,
            Warning,
            Info
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputControl));
            this.pnlUserArea = new ControlsLib.Panel.GradientPanel();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btCancel = new System.Windows.Forms.Button();
            this.btConfirm = new System.Windows.Forms.Button();
            this.msgCtrl = new TalnoZa.Messages.MessageControl();
            this.plnMain = new System.Windows.Forms.Panel();
            this.pnlButtons.SuspendLayout();
            this.plnMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlUserArea.BackgroundImage")));
            this.pnlUserArea.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlUserArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUserArea.Location = new System.Drawing.Point(0, 0);
            this.pnlUserArea.Name = "pnlUserArea";
            this.pnlUserArea.PageEndColor = System.Drawing.Color.Empty;
            this.pnlUserArea.PageStartColor = System.Drawing.Color.Empty;
            this.pnlUserArea.Size = new System.Drawing.Size(620, 109);
            this.pnlUserArea.TabIndex = 1;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btCancel);
            this.pnlButtons.Controls.Add(this.btConfirm);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 109);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(620, 57);
            this.pnlButtons.TabIndex = 5;
            this.pnlButtons.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlButtons_Paint);
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(520, 3);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(100, 23);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "Cancelar";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Visible = false;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btConfirm
            // 
            this.btConfirm.Location = new System.Drawing.Point(414, 3);
            this.btConfirm.Name = "btConfirm";
            this.btConfirm.Size = new System.Drawing.Size(100, 23);
            this.btConfirm.TabIndex = 0;
            this.btConfirm.Text = "Confirmar";
            this.btConfirm.UseVisualStyleBackColor = true;
            this.btConfirm.Click += new System.EventHandler(this.btConfirm_Click);
            // 
            // msgCtrl
            // 
            this.msgCtrl.BackColor = System.Drawing.Color.Transparent;
            this.msgCtrl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.msgCtrl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.msgCtrl.Location = new System.Drawing.Point(0, 138);
            this.msgCtrl.Message = "";
            this.msgCtrl.MsgImage = null;
            this.msgCtrl.Name = "msgCtrl";
            this.msgCtrl.Size = new System.Drawing.Size(620, 28);
            this.msgCtrl.TabIndex = 0;
            this.msgCtrl.Visible = false;
            // 
            // plnMain
            // 
            this.plnMain.Controls.Add(this.pnlUserArea);
            this.plnMain.Controls.Add(this.pnlButtons);
            this.plnMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plnMain.Location = new System.Drawing.Point(0, 0);
            this.plnMain.Name = "plnMain";
            this.plnMain.Size = new System.Drawing.Size(620, 166);
            this.plnMain.TabIndex = 2;
            // 
            // InputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.msgCtrl);
            this.Controls.Add(this.plnMain);
            this.Name = "InputControl";
            this.Size = new System.Drawing.Size(620, 166);
            this.Load += new System.EventHandler(this.InputControl_Load);
            this.pnlButtons.ResumeLayout(false);
            this.plnMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
