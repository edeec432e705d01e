/*
 * A WinForms user control that edits one InteractionItem while hosted inside a
 * DynamicInteractionQueue, with Confirm and Cancel buttons and a message strip that hides itself
 * on a timer. A subclass must call CreateBinder before LoadItemForEdit or CommitEditedItem,
 * because both throw while no binder exists. The binder copies the item's model into the editor's
 * controls, and later validates the edits and saves them back. A failed validation shows the
 * binder's message and raises CommitItem with false; a successful one saves, marks the item and
 * model as no longer new, and raises CommitItem with true. Escape, Cancel and focus leaving the
 * control all ask the parent queue to close the editor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Interaction.Lib.Interaction.Editors.Bind;
using Caldazo.Interaction.Lib.Interaction.Items;
using Caldazo.Interaction.Lib.Interaction.Models;
using Caldazo.Interaction.Lib.Interaction.Queues;
using TalnoZa;
using TalnoZa.Messages;

namespace Caldazo.Interaction.Lib.Interaction.Editors
{
    public class DynamicInteractionEditor : UserControl
    {
        #region Windows Window Messages

        /// <summary>
        /// Windows key-down message id, compared with Message.Msg in ProcessKeyPreview.
        /// </summary>
        private const int WM_KEYDOWN = 0x100;

        #endregion

        /// <summary>
        /// Set only by CreateBinder, and null until a subclass calls it.
        /// </summary>
        private IBinderInfo _binderInfo;
        private Image _mobjErrorImage;
        private Image _mobjInfoImage;

        private Image _mobjWarningImage;

        private IContainer components;
        private Panel pnlControl;
        private Button btOK;
        private Button btCancel;
        private Panel pnlContent;
        protected Panel pnlInternalContent;
        private MessageControl msgControl;
        private Timer tmrMessage;
        protected Label lblMessage;

        public DynamicInteractionEditor()
        {
            InitializeComponent();
            InitializeImages();
        }

        /// <summary>
        /// A direct cast, so it yields null when there is no parent and throws if the parent is any
        /// other kind of control.
        /// </summary>
        public DynamicInteractionQueue ParentInteractionQueue => (DynamicInteractionQueue) Parent;

        private void InitializeImages()
        {
            _mobjErrorImage = CaldazoUtils.LoadImageFromResource(GetType().Assembly,
                "Caldazo.Sngpc.App.res.Icons.error-16.png");
            _mobjWarningImage = CaldazoUtils.LoadImageFromResource(GetType().Assembly,
                "Caldazo.Sngpc.App.res.Icons.exclamation-16.png");
            _mobjInfoImage = CaldazoUtils.LoadImageFromResource(GetType().Assembly,
                "Caldazo.Sngpc.App.res.Icons.info-16.png");
        }

        /// <summary>
        /// Each call replaces the stored binder, so only the most recent one is used for loading
        /// and committing.
        /// </summary>
        protected BindHelper<TModel> CreateBinder<TModel>() where TModel : class, new()
        {
            var binderInfo = new BinderInfo<TModel>();
            _binderInfo = binderInfo;
            return binderInfo.BindHelper;
        }

        #region CommitItem event related

        public event EventHandler<CommitItemArgs> CommitItem;

        #endregion


        /// <summary>
        /// Escape closes the editor through the parent queue and returns true even when there is no
        /// queue parent, so the key is always consumed here. Other keys go to the base handling.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            switch (m.Msg)
            {
                    // see http://stackoverflow.com/questions/3436015/user-controls-cant-override-processkeypreview-like-forms
                case WM_KEYDOWN:
                    if (m.WParam == (IntPtr) Keys.Escape)
                    {
                        var pNode = Parent as DynamicInteractionQueue;
                        pNode?.CloseEditor(null, true);
                        return true;
                    }

                    break;
            }
            return base.ProcessKeyPreview(ref m);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle.Flat, Border3DSide.All);
        }

        /// <summary>
        /// OnCleanup runs first to reset the subclass's controls, then the binder is initialized,
        /// and the model is loaded only for a non-empty item. A blank row therefore keeps the
        /// cleared controls.
        /// </summary>
        protected internal void LoadItemForEdit(InteractionItem item)
        {
            if (_binderInfo == null)
                throw new InvalidOperationException("É necesário criar um Binder através do método CreateBinder()");

            OnCleanup();
            _binderInfo.Initialize(item);
            if (!item.IsEmpty) _binderInfo.LoadModel(item);
        }

        /// <summary>
        /// The base version throws, so every subclass that loads items must override this without
        /// calling base.
        /// </summary>
        protected virtual void OnCleanup()
        {
            throw new NotImplementedException("Este método deve ser implementado nas classes filhas");
        }

        protected internal bool CommitEditedItem(InteractionItem item)
        {
            if (_binderInfo == null)
                throw new InvalidOperationException("É necesário criar um Binder através do método CreateBinder()");

            string message;
            // On failure nothing is saved, the message is shown without changing the image, and
            // listeners get CommitItem with false.
            if (!_binderInfo.IsValid(item, out message))
            {
                ShowMessage(message);
                InvokeCommitItem(false);
                return false;
            }
            _binderInfo.SaveModel(item);
            // This runs only after a successful save, so the item stops counting as empty, and so
            // does its model: items read a model still New back as the blank row.
            item.ClearEmpty();
            var model = item.GetModel() as ModelBase;
            if (model != null && model.ModelState == ModelStates.New)
                model.ModelState = ModelStates.Edit;
            InvokeCommitItem(true);
            return true;
        }

        private void InvokeCommitItem(bool confirmed)
        {
            CommitItem?.Invoke(this, new CommitItemArgs(confirmed));
        }

        /// <summary>
        /// Stopping and then starting the timer restarts its 5000 ms interval, so the newest
        /// message stays visible a full five seconds. This overload keeps whatever image the last
        /// call set.
        /// </summary>
        protected void ShowMessage(string message)
        {
            msgControl.Show();
            msgControl.Message = message;
            tmrMessage.Stop();
            tmrMessage.Start();
        }

        protected void ShowMessage(MessageTypes messageType, string message)
        {
            msgControl.Show();
            msgControl.Message = message;
            msgControl.MsgImage = GetImageByMessageTypes(messageType);
            tmrMessage.Stop();
            tmrMessage.Start();
        }

        /// <summary>
        /// Any value not listed returns null, which clears the message image.
        /// </summary>
        private Image GetImageByMessageTypes(MessageTypes messageType)
        {
            switch (messageType)
            {
                case MessageTypes.Warning:
                    return _mobjWarningImage;
                case MessageTypes.Error:
                    return _mobjErrorImage;
                case MessageTypes.Info:
                    return _mobjInfoImage;
                default:
                    return null;
            }
        }

        #region Nested type: MessageTypes

        public enum MessageTypes
        {
            Error,
            Warning,
            Info
        }

        #endregion

        #region UI Handling

        private void pnlControl_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder3D(e.Graphics, pnlControl.ClientRectangle, Border3DStyle.Etched, Border3DSide.Top);
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // Read before the commit, so AfterConfirmed receives the item that was selected when
            // Confirm was pressed.
            var lObjItem = ParentInteractionQueue.SelectedItem;
            var lBlnCommitOK = ParentInteractionQueue.CommitSelectedItem();
            if (lBlnCommitOK)
                AfterConfirmed(lObjItem);
        }

        /// <summary>
        /// Called only after the Confirm button's commit succeeds; the base version does nothing.
        /// </summary>
        public virtual void AfterConfirmed(InteractionItem selectedItem)
        {
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            ParentInteractionQueue.CloseEditor(null, true);
        }

        private void pnlContent_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Losing focus closes the editor. The null check lets a detached editor leave focus
        /// without a call to the queue.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            if (ParentInteractionQueue != null)
                ParentInteractionQueue.CloseEditor(null, true);
        }

        /// <summary>
        /// Detaches only from the given queue; any other parent is left as it is.
        /// </summary>
        public void ClearParent(DynamicInteractionQueue dynamicInteractionQueue)
        {
            if (ParentInteractionQueue == dynamicInteractionQueue)
                Parent = null;
        }

        #region Timer message related

        private void tmrMessage_Tick(object sender, EventArgs e)
        {
            msgControl.Hide();
        }

        #endregion

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposing the components container also disposes the message timer created in it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            pnlContent = new Panel();
            pnlInternalContent = new Panel();
            pnlControl = new Panel();
            lblMessage = new Label();
            msgControl = new MessageControl();
            btOK = new Button();
            btCancel = new Button();
            tmrMessage = new Timer(components);
            pnlContent.SuspendLayout();
            pnlControl.SuspendLayout();
            SuspendLayout();
            // 
            // pnlContent
            // 
            pnlContent.BackColor = SystemColors.Control;
            pnlContent.Controls.Add(pnlInternalContent);
            pnlContent.Dock = DockStyle.Fill;
            pnlContent.Location = new Point(1, 1);
            pnlContent.Name = "pnlContent";
            pnlContent.Size = new Size(902, 135);
            pnlContent.TabIndex = 0;
            pnlContent.Paint += pnlContent_Paint;
            // 
            // pnlInternalContent
            // 
            pnlInternalContent.Dock = DockStyle.Fill;
            pnlInternalContent.Location = new Point(0, 0);
            pnlInternalContent.Name = "pnlInternalContent";
            pnlInternalContent.Size = new Size(902, 135);
            pnlInternalContent.TabIndex = 0;
            // 
            // pnlControl
            // 
            pnlControl.Controls.Add(lblMessage);
            pnlControl.Controls.Add(msgControl);
            pnlControl.Controls.Add(btOK);
            pnlControl.Controls.Add(btCancel);
            pnlControl.Dock = DockStyle.Bottom;
            pnlControl.Location = new Point(1, 136);
            pnlControl.Name = "pnlControl";
            pnlControl.Size = new Size(902, 65);
            pnlControl.TabIndex = 1;
            pnlControl.TabStop = true;
            pnlControl.Paint += pnlControl_Paint;
            // 
            // lblMessage
            // 
            lblMessage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblMessage.Location = new Point(11, 6);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new Size(642, 31);
            lblMessage.TabIndex = 4;
            // 
            // msgControl
            // 
            msgControl.BackColor = Color.Transparent;
            msgControl.Dock = DockStyle.Bottom;
            msgControl.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            msgControl.Location = new Point(0, 40);
            msgControl.Message = "";
            msgControl.MsgImage = null;
            msgControl.Name = "msgControl";
            msgControl.Size = new Size(902, 25);
            msgControl.TabIndex = 3;
            msgControl.TabStop = false;
            msgControl.Visible = false;
            // 
            // btOK
            // 
            btOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btOK.Location = new Point(662, 6);
            btOK.Name = "btOK";
            btOK.Size = new Size(113, 23);
            btOK.TabIndex = 0;
            btOK.Text = "&Confirmar";
            btOK.UseVisualStyleBackColor = true;
            btOK.Click += btOK_Click;
            // 
            // btCancel
            // 
            btCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btCancel.Location = new Point(781, 6);
            btCancel.Name = "btCancel";
            btCancel.Size = new Size(113, 23);
            btCancel.TabIndex = 1;
            btCancel.Text = "&Cancelar";
            btCancel.UseVisualStyleBackColor = true;
            btCancel.Click += btCancel_Click;
            // 
            // tmrMessage
            // 
            tmrMessage.Interval = 5000;
            tmrMessage.Tick += tmrMessage_Tick;
            // 
            // DynamicInteractionEditor
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Control;
            Controls.Add(pnlContent);
            Controls.Add(pnlControl);
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Name = "DynamicInteractionEditor";
            Padding = new Padding(1);
            Size = new Size(904, 202);
            pnlContent.ResumeLayout(false);
            pnlControl.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
