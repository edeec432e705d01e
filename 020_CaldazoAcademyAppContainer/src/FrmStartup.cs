/*
 * Shows a modal dialog that lists application plugins as large icons and lets the user pick one
 * and confirm it with OK, a double-click or a function key. Assigning Plugins fills the list in
 * ascending Order and tags each item with its plugin. Selection changes copy that tag into
 * SelectedPlugin. OpenSelectedModule asks the plugin whether access is allowed, and only then sets
 * DialogResult to OK so the caller can read SelectedPlugin. Plugins must be assigned after
 * construction, once the designer controls exist.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.AppContainerShareLib.Plugin;

namespace Caldazo.Academy.AppContainer {
    public class FrmStartup : Form {
        private readonly List<ToolTip> _toolTipList = new List<ToolTip>();

        public FrmStartup() {
            InitializeComponent();
        }
        private List<IAppPlugin> _plugins;
        private bool _cancelFormClosing;
        private IAppPlugin _selectedPlugin;
        public IAppPlugin SelectedPlugin {
            get { return _selectedPlugin; }
        }
        public List<IAppPlugin> Plugins {
            get { return _plugins; }
            // The setter adds items without clearing the list or the image list, so assigning
            // twice appends duplicates. Assigning null makes the OrderBy call in FillPluginsList
            // throw.
            set {
                _plugins = value;
                FillPluginsList();
            }
        }
        private void FillPluginsList() {
            foreach (var plugin in _plugins.OrderBy(item => item.Order)) {
                // The plugin name is both the image key and the item text, which ties each item to
                // its icon in the list's LargeImageList.
                imageList.Images.Add(plugin.Name, plugin.Icon);
                ListViewItem item = new ListViewItem();
                item.ImageKey = item.Text = plugin.Name;
                item.Tag = plugin;
                _toolTipList.Add(new ToolTip()); 
                lvPlugins.Items.Add(item);
            }
        }

        private void pnlControlArea_Paint(object sender, PaintEventArgs e) {
            // Draws an etched line along the panel's top edge to separate it from the header
            // above.
            ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, pnlControlArea.Width, pnlControlArea.Height), Border3DStyle.Etched, Border3DSide.Top);
        }
        private void btOK_Click(object sender, EventArgs e) {
            OpenSelectedModule();
        }
        /// <summary>
        /// Cancels the close when the flag is set, then clears the flag so that only this one close
        /// attempt is blocked.
        /// </summary>
        private void FrmStartup_FormClosing(object sender, FormClosingEventArgs e) {
            e.Cancel = _cancelFormClosing;
            _cancelFormClosing = false;
        }
        /// <summary>
        /// With MultiSelect off, at most one item is selected. An empty selection clears
        /// SelectedPlugin, so OK then shows the warning.
        /// </summary>
        private void lvPlugins_SelectedIndexChanged(object sender, EventArgs e) {
            if(lvPlugins.SelectedItems.Count == 0) {
                _selectedPlugin = null;
                return;
            }
            _selectedPlugin = (IAppPlugin)lvPlugins.SelectedItems[0].Tag;
        }
        /// <summary>
        /// Maps function keys to list positions. F1 has the key value 112, so F1 selects the first
        /// item and F3 (114) selects the third. Keys below F1 give a negative index, and indexes
        /// past the item count are ignored.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            int index = e.KeyValue - 112;
            if (index >= 0 && index < lvPlugins.Items.Count && lvPlugins.Items[index] != null)
            {
                lvPlugins.Items[index].Selected = true;
            }
        }
        private void FrmStartup_Load(object sender, EventArgs e) {
            lvPlugins.Select();
        }
        private void lvPlugins_DoubleClick(object sender, EventArgs e) {
            if(lvPlugins.SelectedItems.Count == 0)
                return;
            OpenSelectedModule();
        }
        /// <summary>
        /// Setting DialogResult on a modal form closes it and returns OK to the caller. A plugin
        /// that denies access leaves the dialog open.
        /// </summary>
        private void OpenSelectedModule() {
            if(_selectedPlugin == null) {
                MessageBox.Show("Selecione algum módulo", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (_selectedPlugin.CanAccessModule()) {
                _cancelFormClosing = false;
                DialogResult = DialogResult.OK;
            } else { 
                MessageBox.Show("Você está sem permissão para acessar esse módulo", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);         
            }
        }
        private static bool VerifyDefaultUser() {
            var users = Caldazo.Academy.Lib.DataObjects.UserPassport.SelectAll();
            if(users.Count == 1 
                && users[0].UserName == "caldazo"
                && users[0].Password == "123"
                ) {
                    Caldazo.Academy.Lib.Singleton.CurrentUser.Instance.Name = users[0].UserName;
                    Caldazo.Academy.Lib.Singleton.CurrentUser.Instance.PersonId = users[0].PersonId;
                    return true;
                }
            return false;
        }

        private IContainer components;
        protected Panel pnlControlArea;
        protected Panel pnlButtons;
        protected Button btCancel;
        protected Button btOK;
        protected Panel pnlInfo;
        protected Caldazo.Academy.Lib.Sections.HeaderControl headerControl1;
        protected ListView lvPlugins;
        protected ImageList imageList;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmStartup));
            pnlControlArea = new Panel();
            lvPlugins = new ListView();
            imageList = new ImageList(components);
            pnlButtons = new Panel();
            btCancel = new Button();
            btOK = new Button();
            pnlInfo = new Panel();
            headerControl1 = new Caldazo.Academy.Lib.Sections.HeaderControl();
            pnlControlArea.SuspendLayout();
            pnlButtons.SuspendLayout();
            pnlInfo.SuspendLayout();
            SuspendLayout();
            // 
            // pnlControlArea
            // 
            pnlControlArea.Controls.Add(lvPlugins);
            pnlControlArea.Dock = DockStyle.Fill;
            pnlControlArea.Location = new Point(0, 71);
            pnlControlArea.Name = "pnlControlArea";
            pnlControlArea.Size = new Size(593, 208);
            pnlControlArea.TabIndex = 1;
            pnlControlArea.Paint += pnlControlArea_Paint;
            // 
            // lvPlugins
            // 
            lvPlugins.LargeImageList = imageList;
            lvPlugins.Location = new Point(0, 0);
            lvPlugins.MultiSelect = false;
            lvPlugins.Name = "lvPlugins";
            lvPlugins.Size = new Size(593, 208);
            lvPlugins.TabIndex = 0;
            lvPlugins.UseCompatibleStateImageBehavior = false;
            lvPlugins.SelectedIndexChanged += lvPlugins_SelectedIndexChanged;
            lvPlugins.DoubleClick += lvPlugins_DoubleClick;
            lvPlugins.KeyDown += OnKeyDown;
            // 
            // imageList
            // 
            imageList.ColorDepth = ColorDepth.Depth32Bit;
            imageList.ImageSize = new Size(48, 48);
            imageList.TransparentColor = Color.Transparent;
            // 
            // pnlButtons
            // 
            pnlButtons.Controls.Add(btCancel);
            pnlButtons.Controls.Add(btOK);
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.Location = new Point(0, 279);
            pnlButtons.Name = "pnlButtons";
            pnlButtons.Size = new Size(593, 38);
            pnlButtons.TabIndex = 2;
            // 
            // btCancel
            // 
            btCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btCancel.DialogResult = DialogResult.Cancel;
            btCancel.Location = new Point(513, 6);
            btCancel.Name = "btCancel";
            btCancel.Size = new Size(75, 23);
            btCancel.TabIndex = 1;
            btCancel.Text = "&Cancelar";
            btCancel.UseVisualStyleBackColor = true;
            // 
            // btOK
            // 
            btOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btOK.Location = new Point(432, 6);
            btOK.Name = "btOK";
            btOK.Size = new Size(75, 23);
            btOK.TabIndex = 0;
            btOK.Text = "&OK";
            btOK.UseVisualStyleBackColor = true;
            btOK.Click += btOK_Click;
            // 
            // pnlInfo
            // 
            pnlInfo.BackColor = Color.White;
            pnlInfo.Controls.Add(headerControl1);
            pnlInfo.Dock = DockStyle.Top;
            pnlInfo.Location = new Point(0, 0);
            pnlInfo.Name = "pnlInfo";
            pnlInfo.Size = new Size(593, 71);
            pnlInfo.TabIndex = 0;
            // 
            // headerControl1
            // 
            headerControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            headerControl1.BackColor = Color.Transparent;
            headerControl1.Description = "Escolha o módulo que deseja inicializar.";
            headerControl1.ForeColor = SystemColors.ControlText;
            headerControl1.GifAnimated = null;
            headerControl1.GifAnimatedX = null;
            headerControl1.GifAnimatedY = null;
            headerControl1.Image = Properties.Resources.equipments_48;
            headerControl1.Location = new Point(0, 0);
            headerControl1.Name = "headerControl1";
            headerControl1.Size = new Size(593, 71);
            headerControl1.TabIndex = 0;
            headerControl1.Title = "IntelliBody";
            // 
            // FrmStartup
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btCancel;
            ClientSize = new Size(593, 317);
            Controls.Add(pnlControlArea);
            Controls.Add(pnlInfo);
            Controls.Add(pnlButtons);
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmStartup";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "IntelliBody";
            TopMost = true;
            FormClosing += FrmStartup_FormClosing;
            Load += FrmStartup_Load;
            pnlControlArea.ResumeLayout(false);
            pnlButtons.ResumeLayout(false);
            pnlInfo.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
