using System.Collections.Generic;
using System.Windows.Forms;
using TalnoZa.Shortcuts;
using TalnoZa.ToolTips;

namespace Caldazo.Academy.Lib.Sections.Filters
{
    /// <summary>
    /// Base of the panels shown under "Consultar..." in a table section. Derived filters give the
    /// text to filter by and ask their SectionOwner to refresh the table. A control given a tip
    /// through AddControlTip shows it with the section's shortcuts; F3 clicks it.
    /// </summary>
    public class FilterControl : UserControl, IShortcutControl
    {
        private TableSectionControl _sectionOwner;
        private readonly MultipleToolTips _controlTips = new MultipleToolTips();
        private readonly List<Control> _tipControls = new List<Control>();

        private System.ComponentModel.IContainer components = null;

        public FilterControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The section whose table this filter refreshes; set when the filter is given to the
        /// section.
        /// </summary>
        public TableSectionControl SectionOwner
        {
            get { return _sectionOwner; }
            set { _sectionOwner = value; }
        }

        /// <summary>
        /// The text the section filters its rows by.
        /// </summary>
        public virtual string FilterText
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Called when the filter panel has opened, so the filter can focus and select its text.
        /// </summary>
        public virtual void SelectAll()
        {
        }

        protected void AddControlTip(Control control, string tip)
        {
            _controlTips.Add(control, tip);
            _tipControls.Add(control);
        }

        #region IShortcutControl

        public virtual void SolveShortcut(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F3 && !e.Control && !e.Alt)
            {
                foreach (Control control in _tipControls)
                {
                    var button = control as IButtonControl;
                    if (button != null && control.Enabled)
                    {
                        button.PerformClick();
                        e.SuppressKeyPress = true;
                        return;
                    }
                }
            }
        }

        public virtual void ShowShortcuts()
        {
            _controlTips.ShowAll();
        }

        public virtual void HideShortcuts()
        {
            _controlTips.HideAll();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
                _controlTips.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FilterControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FilterControl";
            this.Size = new System.Drawing.Size(640, 56);
            this.ResumeLayout(false);
        }
    }
}
