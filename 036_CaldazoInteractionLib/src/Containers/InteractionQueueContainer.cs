using System;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Interaction.Lib.Interaction.Queues;
using Caldazo.Interaction.Lib.Interaction.Queues.Controllers;
using Caldazo.Interaction.Lib.Properties;

namespace Caldazo.Interaction.Lib.Containers
{
    /// <summary>
    /// Hosts an InteractionQueue in panelContainer, with a toolbar above it (insert, remove,
    /// search) and a buttons bar below it (OK, Cancel). The buttons send their commands through
    /// the queue's controller, and the queue reports back through IInteractionQueueStatusView.
    /// </summary>
    public class InteractionQueueContainer : UserControl, IInteractionQueueStatusView
    {
        protected Panel panelContainer;
        private ToolStrip toolbar;
        private ToolStripButton btnInsert;
        private ToolStripButton btnRemove;
        private ToolStripLabel lblSearch;
        private ToolStripTextBox txtSearch;
        private Panel buttonsBar;
        private Button btnOk;
        private Button btnCancel;

        private InteractionQueue _interactionQueue;
        private IInteractionQueueController _controller;
        private bool _toolbarVisible = true;
        private bool _buttonsBarVisible = true;

        public InteractionQueueContainer()
        {
            InitializeComponent();
        }

        public virtual InteractionQueue InteractionQueue
        {
            get { return _interactionQueue; }
            set
            {
                // The old queue is detached and stops reporting here before the new one takes its
                // place.
                if (_interactionQueue != null)
                {
                    panelContainer.Controls.Remove(_interactionQueue);
                    _interactionQueue.ControlStatusView = null;
                }
                _interactionQueue = value;
                // Cleared first, so with a null queue every button does nothing.
                _controller = null;
                if (value == null)
                    return;

                value.Dock = DockStyle.Fill;
                panelContainer.Controls.Add(value);
                // The queue reports back here, for instance to enable Remove.
                value.ControlStatusView = this;
                _controller = value.GetController();
            }
        }

        public bool ToolbarVisible
        {
            get { return _toolbarVisible; }
            // Kept in a field because Control.Visible reads false while a parent is hidden; the
            // getter returns the setting itself.
            set { toolbar.Visible = _toolbarVisible = value; }
        }

        public bool ButtonsBarVisible
        {
            get { return _buttonsBarVisible; }
            set { buttonsBar.Visible = _buttonsBarVisible = value; }
        }

        #region IInteractionQueueStatusView

        public void SetRemoveButtonEnabled(bool state)
        {
            btnRemove.Enabled = state;
        }

        public void ShowSearch()
        {
            // Only focuses; the text and the current search stay as they are.
            txtSearch.Focus();
        }

        public void ShowSearch(string searchQuery)
        {
            // A changed text raises TextChanged, so the controller searches for it.
            txtSearch.Text = searchQuery;
            // Caret at the end, so typing continues the query.
            txtSearch.SelectionStart = txtSearch.TextLength;
            txtSearch.Focus();
        }

        #endregion

        private void btnInsert_Click(object sender, EventArgs e)
        {
            if (_controller != null) _controller.InsertItem();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (_controller != null) _controller.RemoveSelectedItem();
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            // Searches on every keystroke.
            if (_controller != null) _controller.Search(txtSearch.Text);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (_controller != null) _controller.Confirm();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (_controller != null) _controller.Cancel();
        }

        /// <summary>
        /// The fill panel is added first and the toolbar last; docking lays out the last added
        /// first, so the panel takes what both bars leave.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelContainer = new Panel();
            this.toolbar = new ToolStrip();
            this.btnInsert = new ToolStripButton();
            this.btnRemove = new ToolStripButton();
            this.lblSearch = new ToolStripLabel();
            this.txtSearch = new ToolStripTextBox();
            this.buttonsBar = new Panel();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.toolbar.SuspendLayout();
            this.buttonsBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelContainer
            // 
            this.panelContainer.Dock = DockStyle.Fill;
            this.panelContainer.Location = new Point(0, 27);
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Size = new Size(844, 464);
            this.panelContainer.TabIndex = 0;
            // 
            // toolbar
            // 
            this.toolbar.GripStyle = ToolStripGripStyle.Hidden;
            this.toolbar.Items.AddRange(new ToolStripItem[] { this.btnInsert, this.btnRemove, this.lblSearch, this.txtSearch });
            this.toolbar.Location = new Point(0, 0);
            this.toolbar.Name = "toolbar";
            this.toolbar.Size = new Size(844, 27);
            this.toolbar.TabIndex = 1;
            // 
            // btnInsert
            // 
            this.btnInsert.Image = Resources.insert_16;
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.Text = "Inserir";
            this.btnInsert.Click += new EventHandler(this.btnInsert_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Enabled = false;
            this.btnRemove.Image = Resources.remove_16;
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Text = "Remover";
            this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
            // 
            // lblSearch
            // 
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Text = "Pesquisar:";
            // 
            // txtSearch
            // 
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new Size(200, 25);
            this.txtSearch.TextChanged += new EventHandler(this.txtSearch_TextChanged);
            // 
            // buttonsBar
            // 
            this.buttonsBar.Controls.Add(this.btnCancel);
            this.buttonsBar.Controls.Add(this.btnOk);
            this.buttonsBar.Dock = DockStyle.Bottom;
            this.buttonsBar.Location = new Point(0, 491);
            this.buttonsBar.Name = "buttonsBar";
            this.buttonsBar.Size = new Size(844, 40);
            this.buttonsBar.TabIndex = 2;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnOk.Location = new Point(652, 8);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(88, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "&OK";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancel.Location = new Point(748, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(88, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancelar";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // InteractionQueueContainer
            // 
            this.Controls.Add(this.panelContainer);
            this.Controls.Add(this.buttonsBar);
            this.Controls.Add(this.toolbar);
            this.Name = "InteractionQueueContainer";
            this.Size = new Size(844, 531);
            this.toolbar.ResumeLayout(false);
            this.toolbar.PerformLayout();
            this.buttonsBar.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
