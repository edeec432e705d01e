using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.SystemSettings
{
    /// <summary>
    /// The system settings window (menu Configurações): lists every SettingsPageUserControl marked
    /// with SettingsPageAttribute, in the attribute's order, and on confirm validates all pages and
    /// then flushes each one. Laid out as DlgAutomaticMail.
    /// </summary>
    public class DlgSystemSettings : Form
    {
        /// <summary>
        /// Rewritten by every confirm. Its starting value of true lets the window close before any
        /// confirm.
        /// </summary>
        private bool _areFieldsValidated = true;

        /// <summary>
        /// Set only by the close button. From then on OnFormClosing cancels every close request.
        /// </summary>
        private bool _cancelClicked;

        /// <summary>
        /// Index in lsiSettingsSections of the first page that failed. Meaningful only after a
        /// validation returned false.
        /// </summary>
        private int _wrongSettingsPageIndex;

        private IContainer components;
        private Panel pnlHeader;
        private Label label2;
        private Label label1;
        private Button btnClose;
        private Panel pnlButtons;
        private Button btnConfirm;
        private SplitContainer splitContainer;
        /// <summary>
        /// Each item carries its page instance in Tag.
        /// </summary>
        private TalnoZa.ListSectionItemsControl lsiSettingsSections;

        public DlgSystemSettings()
        {
            this.InitializeComponent();
        }

        private void OnPnlDataPaint(object sender, PaintEventArgs e)
        {
            var panel = (Panel)sender;

            // Draws only an etched top edge, separating the button strip from the content.
            ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, panel.Width, panel.Height), Border3DStyle.Etched, Border3DSide.Top);
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // Pages are created here, once per dialog, so edits survive switching between sections
            // until confirm.
            this.FillSectionPages();

            // With no pages nothing is selected and the right panel stays empty.
            if (lsiSettingsSections.Items.Count > 0)
                lsiSettingsSections.SelectedIndex = 0;

        }

        private void FillSectionPages()
        {
            // Only types in the assembly that declares SettingsPageUserControl are scanned.
            Assembly assembly = Assembly.GetAssembly(typeof(SettingsPageUserControl));

            // Types without the attribute sort as position 0 and are dropped in the loop below;
            // OrderBy is stable, so equal positions keep the GetTypes order.
            var orderedList = assembly.GetTypes().OrderBy(x =>
                                                              {
                                                                  // Inherit is true and the attribute allows
                                                                  // inheritance, so a subclass of a marked page is
                                                                  // listed too, with the same title. SingleOrDefault
                                                                  // relies on the attribute not allowing multiple
                                                                  // uses.
                                                                  var settingsPageAttribute =
                                                                      x.GetCustomAttributes(typeof (SettingsPageAttribute), true).Cast
                                                                          <SettingsPageAttribute>().
                                                                          SingleOrDefault();

                                                                  if (settingsPageAttribute == null)
                                                                      return 0;

                                                                  return settingsPageAttribute.Position;
                                                              });

            foreach (var type in orderedList)
            {
                // The attribute is read a second time because the ordering yields only the types.
                var attribute = type.GetCustomAttributes(typeof(SettingsPageAttribute), true).Cast<SettingsPageAttribute>().SingleOrDefault();

                if (attribute != null)
                {
                    try
                    {
                        // Any type that fails to construct or cast is left out of the list without
                        // notice.
                        var userControl = (SettingsPageUserControl)Activator.CreateInstance(type);

                        lsiSettingsSections.Items.Add(new TalnoZa.ListSectionItem(null, attribute.Title, attribute.SubTitle) { Tag = userControl });
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// The flag is set before Dispose, so any closing raised afterwards is cancelled.
        /// </summary>
        private void OnCancelClick(object sender, EventArgs e)
        {
            this._cancelClicked = true;
            Dispose();
        }

        private void OnConfirmClick(object sender, EventArgs e)
        {
            // Every page is checked before any is flushed, so nothing is saved unless all pages
            // pass.
            this._areFieldsValidated = this.ValidateSettingsPages(out this._wrongSettingsPageIndex);

            if (this._areFieldsValidated)
            {
                this.FlushSettings();

                // The confirm button has no DialogResult of its own; setting it here is what
                // closes the dialog after a successful flush.
                this.DialogResult = DialogResult.OK;
            }
            else
                lsiSettingsSections.SelectedIndex = this._wrongSettingsPageIndex;
        }

        /// <summary>
        /// Any close request is refused after the close button was pressed or while the last
        /// confirm found invalid fields; the flag starts true, so closing before any confirm is
        /// allowed.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = this._cancelClicked || !this._areFieldsValidated;
        }

        private void OnListSectionItemsSelectedIndexChanged(object sender, EventArgs e)
        {
            // -1 means nothing is selected, so there is no page to show.
            if (lsiSettingsSections.SelectedIndex == -1)
                return;

            var item = lsiSettingsSections.Items[lsiSettingsSections.SelectedIndex];

            // The direct cast requires every item Tag to be an
            // SettingsPageUserControl.
            var settingsPageUserControl = (SettingsPageUserControl)item.Tag;

            this.ShowPageSettingsControl(settingsPageUserControl);
        }

        private void FlushSettings()
        {
            // OfType skips items whose Tag is not a page. Pages are flushed in list order, after
            // all of them passed validation.
            foreach (var settingsPageUserControl in lsiSettingsSections.Items.Cast<TalnoZa.ListSectionItem>().Select(item => item.Tag).OfType<SettingsPageUserControl>())
            {
                settingsPageUserControl.FlushInformation();
            }
        }

        private bool ValidateSettingsPages(out int wrongSettingsPageIndex)
        {
            // Stays 0 when every page passes; callers use it only when false is returned.
            wrongSettingsPageIndex = 0;

            foreach (TalnoZa.ListSectionItem item in lsiSettingsSections.Items)
            {
                var page = item.Tag as SettingsPageUserControl;

                // Tags that are not settings pages are skipped; the scan stops at the first
                // invalid page, so only that page shows the message.
                if (page != null && !page.ValidateFields())
                {
                    page.ShowMessage("Há campos preenchidos de forma errada");

                    // IndexOf gives the same index that SelectedIndex uses, so the failing page
                    // can be selected directly.
                    wrongSettingsPageIndex = lsiSettingsSections.Items.IndexOf(item);

                    return false;
                }
            }

            return true;
        }

        private void ShowPageSettingsControl(SettingsPageUserControl settingsPageUserControl)
        {
            splitContainer.Panel2.Select();
            splitContainer.Panel2.SuspendLayout();
            // Clear removes the previous page but does not dispose it. It keeps its edited values
            // for later validation and flushing.
            splitContainer.Panel2.Controls.Clear();
            // The page is sized to the panel before it is added, so it starts at full size.
            settingsPageUserControl.Size = splitContainer.Panel2.Size;
            splitContainer.Panel2.Controls.Add(settingsPageUserControl);

            this.splitContainer.Select();
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.Select();
            splitContainer.Panel2.ResumeLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlHeader = new Panel();
            this.label2 = new Label();
            this.label1 = new Label();
            this.btnClose = new Button();
            this.pnlButtons = new Panel();
            this.btnConfirm = new Button();
            this.splitContainer = new SplitContainer();
            this.lsiSettingsSections = new TalnoZa.ListSectionItemsControl();
            this.pnlHeader.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            ((ISupportInitialize)this.splitContainer).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = Color.White;
            this.pnlHeader.Controls.Add(this.label2);
            this.pnlHeader.Controls.Add(this.label1);
            this.pnlHeader.Dock = DockStyle.Top;
            this.pnlHeader.Location = new Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(942, 50);
            this.pnlHeader.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Location = new Point(12, 23);
            this.label2.Name = "label2";
            this.label2.Size = new Size(380, 18);
            this.label2.TabIndex = 1;
            this.label2.Text = "Nesta janela você pode alterar as configurações do sistema.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(111, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Configurações do Sistema";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(849, 9);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "&Fechar";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.OnCancelClick);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnConfirm);
            this.pnlButtons.Controls.Add(this.btnClose);
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Location = new Point(0, 437);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new Size(942, 44);
            this.pnlButtons.TabIndex = 14;
            this.pnlButtons.Paint += new PaintEventHandler(this.OnPnlDataPaint);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnConfirm.Location = new Point(768, 9);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new Size(75, 23);
            this.btnConfirm.TabIndex = 0;
            this.btnConfirm.Text = "&Confirmar";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new EventHandler(this.OnConfirmClick);
            // 
            // splitContainer
            // 
            this.splitContainer.BorderStyle = BorderStyle.Fixed3D;
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.Location = new Point(0, 50);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.Controls.Add(this.lsiSettingsSections);
            this.splitContainer.Size = new Size(942, 387);
            this.splitContainer.SplitterDistance = 199;
            this.splitContainer.TabIndex = 15;
            // 
            // lsiSettingsSections
            // 
            this.lsiSettingsSections.BackColor = Color.White;
            this.lsiSettingsSections.Dock = DockStyle.Fill;
            this.lsiSettingsSections.Location = new Point(0, 0);
            this.lsiSettingsSections.Name = "lsiSettingsSections";
            this.lsiSettingsSections.SelectedIndex = -1;
            this.lsiSettingsSections.Size = new Size(195, 383);
            this.lsiSettingsSections.TabIndex = 0;
            this.lsiSettingsSections.SelectedIndexChanged += new EventHandler(this.OnListSectionItemsSelectedIndexChanged);
            // 
            // DlgSystemSettings
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(942, 481);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.pnlButtons);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "DlgSystemSettings";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Configurações do Sistema";
            this.WindowState = FormWindowState.Maximized;
            this.FormClosing += new FormClosingEventHandler(this.OnFormClosing);
            this.Load += new EventHandler(this.OnLoad);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            ((ISupportInitialize)this.splitContainer).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
