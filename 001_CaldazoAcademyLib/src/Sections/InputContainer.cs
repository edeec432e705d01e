using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections.Inputs;
using TalnoZa;
using TalnoZa.Shortcuts;
using TalnoZa.ToolTips;

namespace Caldazo.Academy.Lib.Sections
{
    /// <summary>
    /// Holds the insert input controls of a table screen, one per tab. Selecting a tab shows its
    /// input below the tabs and hands it the section owner.
    /// </summary>
    public class InputContainer : UserControl, IShortcutControl
    {
        private ITableSection mobjSectionOwner = null;
        private InputControl mobjShowCtrl;
        private bool _tabShortcutsActive = true;
        /// <summary>
        /// Parallel to tabExInputs.Items: entry i is the shortcut of tab i, and Keys.None means the
        /// tab has none. AddInput and RemoveInput must change both lists together.
        /// </summary>
        private readonly List<Keys> _tabKeys = new List<Keys>();
        private readonly MultipleToolTips _shortcutTips = new MultipleToolTips();

        #region Builder Attributes

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlInput;
        protected TabExControl tabExInputs;

        #endregion

        /// <summary>
        /// Raised after the selected tab changed and its input is shown.
        /// </summary>
        public event EventHandler OnTabSelectionChanged;

        #region Constructors

        public InputContainer()
        {
            InitializeComponent();
        }

        #endregion

        #region Builder Methods

        /// <summary>
        /// Adds a tab for the input. With key other than Keys.Back, the key (with CTRL when control
        /// is true) selects this tab.
        /// </summary>
        public void AddInput(string title, string subtitle, bool control, Keys key, InputControl inputCtrl)
        {
            // Only grows, never shrinks, so the tallest input fits.
            int iHeight = this.tabExInputs.Height + inputCtrl.Height;
            if (this.Height < iHeight)
                this.Height = iHeight;

            TabExItem item = new TabExItem(title, subtitle);
            // The tab carries its input in Tag; the selection handler casts it back.
            item.Tag = inputCtrl;

            // Keys.Back means no shortcut and is stored as Keys.None; for example control true
            // with F2 is stored as Control | F2.
            _tabKeys.Add(key == Keys.Back ? Keys.None : (control ? Keys.Control | key : key));
            this.tabExInputs.Items.Add(item);
            UpdateShortcutTips();
        }

        public void RemoveInput(InputControl inputCtrl)
        {
            for (int i = 0; i < this.tabExInputs.Items.Count; i++)
            {
                if (this.tabExInputs.Items[i].Tag == inputCtrl)
                {
                    // Clearing the selection first keeps it from pointing at the tab being
                    // removed.
                    if (this.tabExInputs.SelectedIndex == i)
                        this.tabExInputs.SelectedIndex = -1;
                    this.tabExInputs.Items.RemoveAt(i);
                    // This runs at the same index as the tab removal, keeping the two lists
                    // aligned.
                    _tabKeys.RemoveAt(i);
                    break;
                }
            }
            // The shown input is cleared even when its tab was not found.
            if (mobjShowCtrl == inputCtrl)
                ShowInput(null);
            UpdateShortcutTips();
        }

        public InputControl GetInputControlAt(int index)
        {
            return (InputControl)this.tabExInputs.Items[index].Tag;
        }

        public InputControl[] GetInputControls()
        {
            return this.tabExInputs.Items.Cast<TabExItem>().Select(item => (InputControl)item.Tag).ToArray();
        }

        /// <summary>
        /// Turns the tab selection shortcuts off, so the inputs can use those keys themselves.
        /// </summary>
        public void DeactivateTabExControl()
        {
            // No member of this class turns the shortcuts back on.
            _tabShortcutsActive = false;
            UpdateShortcutTips();
        }

        private void ShowInput(InputControl inputCtrl)
        {
            pnlInput.SuspendLayout();
            pnlInput.Controls.Clear();

            if (inputCtrl != null)
            {
                // The exact height, so switching to a shorter input shrinks the container.
                this.Height = this.tabExInputs.Height + inputCtrl.Height;

                pnlInput.Controls.Add(inputCtrl);
                inputCtrl.Dock = DockStyle.Fill;
                inputCtrl.Select();
                // The owner is handed over at show time.
                inputCtrl.SectionOwner = mobjSectionOwner;
            }
            mobjShowCtrl = inputCtrl;

            pnlInput.ResumeLayout();
        }

        private void UpdateShortcutTips()
        {
            // The tip is rebuilt from scratch each time; if shortcuts are off or no tab has a key,
            // no tip remains.
            _shortcutTips.Remove(tabExInputs);
            if (!_tabShortcutsActive)
                return;

            var tips = new List<string>();
            for (int i = 0; i < _tabKeys.Count; i++)
            {
                if (_tabKeys[i] == Keys.None)
                    continue;
                // This strips the modifier for display, so Control | F2 reads "<CTRL + F2> Title".
                Keys key = _tabKeys[i] & Keys.KeyCode;
                tips.Add(string.Format((_tabKeys[i] & Keys.Control) == Keys.Control ? "<CTRL + {0}> {1}" : "<{0}> {1}",
                                       key, this.tabExInputs.Items[i].Title));
            }
            if (tips.Count > 0)
                _shortcutTips.Add(tabExInputs, string.Join("  ", tips.ToArray()));
        }

        #endregion

        #region Properties

        public ITableSection SectionOwner
        {
            get { return this.mobjSectionOwner; }
            set { this.mobjSectionOwner = value; }
        }

        public int TabSelected
        {
            get { return this.tabExInputs.SelectedIndex; }
            set { this.tabExInputs.SelectedIndex = value; }
        }

        #endregion

        #region IShortcutControl

        public void SolveShortcut(object sender, KeyEventArgs e)
        {
            if (_tabShortcutsActive)
            {
                // KeyData includes modifiers and must match exactly, so F2 alone never selects a
                // tab bound to Control | F2.
                int index = _tabKeys.IndexOf(e.KeyData);
                // Keys.None is excluded, so a None key event cannot select a tab that has no
                // shortcut.
                if (e.KeyData != Keys.None && index != -1)
                {
                    TabSelected = index;
                    // A key that selected a tab stops here; every other key goes on to the shown
                    // input.
                    e.SuppressKeyPress = true;
                    return;
                }
            }

            ShortcutSender.Send(sender, e, pnlInput.Controls);
        }

        public void ShowShortcuts()
        {
            _shortcutTips.ShowAll();
        }

        public void HideShortcuts()
        {
            _shortcutTips.HideAll();
        }

        #endregion

        #region Events

        private void tabExInputs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no tab selected the panel is emptied.
            if (this.tabExInputs.SelectedIndex != -1)
                ShowInput((InputControl)this.tabExInputs.Items[this.tabExInputs.SelectedIndex].Tag);
            else
                ShowInput(null);

            if (OnTabSelectionChanged != null)
                OnTabSelectionChanged(this, EventArgs.Empty);
        }

        #endregion

        #region Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The tooltips belong to this control and are disposed with it.
            if (disposing)
                _shortcutTips.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlInput = new System.Windows.Forms.Panel();
            this.tabExInputs = new TalnoZa.TabExControl();
            this.SuspendLayout();
            // 
            // pnlInput
            // 
            this.pnlInput.BackColor = System.Drawing.SystemColors.Control;
            this.pnlInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInput.Location = new System.Drawing.Point(0, 38);
            this.pnlInput.Name = "pnlInput";
            this.pnlInput.Size = new System.Drawing.Size(523, 96);
            this.pnlInput.TabIndex = 4;
            // 
            // tabExInputs
            // 
            this.tabExInputs.BackColor = System.Drawing.Color.White;
            this.tabExInputs.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabExInputs.Location = new System.Drawing.Point(0, 0);
            this.tabExInputs.Name = "tabExInputs";
            this.tabExInputs.SelectedIndex = -1;
            this.tabExInputs.Size = new System.Drawing.Size(523, 38);
            this.tabExInputs.TabIndex = 3;
            this.tabExInputs.SelectedIndexChanged += new System.EventHandler(this.tabExInputs_SelectedIndexChanged);
            // 
            // InputContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlInput);
            this.Controls.Add(this.tabExInputs);
            this.Name = "InputContainer";
            this.Size = new System.Drawing.Size(523, 134);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
