/*
 * Hosts one editing input control for a table section inside an inner panel, and shows a
 * placeholder label while no control is set. Assigning InnerControl passes the current
 * SectionOwner to the new control, so the owner should be set before the control is assigned.
 * Requests to show or hide shortcuts are passed on to whichever inner control is present.
 */
using System.ComponentModel;
using System.Windows.Forms;
using TalnoZa.Shortcuts;
using TalnoZa;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.Lib.Sections
{
    public class EditContainer : UserControl, IShortcutControl
    {
        private IContainer components;
        private InputControl mobjInnerControl = null;
        private ITableSection mobjSectionOwner = null;
        private Label lblNoItemSelected;
        private Panel pnlContainer;

        public EditContainer()
        {
            this.InitializeComponent();
            // These styles make the control paint itself with double buffering and redraw fully on
            // resize, which avoids flicker when the inner control is swapped.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }
        public ITableSection SectionOwner
        {
            get
            {
                return mobjSectionOwner;
            }
            set
            {
                // Only the stored field changes here; an inner control that is already assigned
                // keeps the owner it was given.
                mobjSectionOwner = value;
            }
        }

        public InputControl InnerControl
        {
            get
            {
                return mobjInnerControl;
            }
            set
            {
                // Assigning the same control again is ignored, so the panel and the label are not
                // touched.
                if (mobjInnerControl != value)
                {
                    mobjInnerControl = value;
                    // The placeholder label stays docked at the top and is visible only while no
                    // control is assigned.
                    this.lblNoItemSelected.Visible = (mobjInnerControl == null);
                    // The panel is also given null when the control is removed, while only a
                    // non-null control receives the owner below.
                    CaldazoUtils.SetInnerControl(pnlContainer, mobjInnerControl);
                    if (mobjInnerControl != null)
                        mobjInnerControl.SectionOwner = mobjSectionOwner;
                }
            }
        }

        #region IShortcutControl Members

        public void SolveShortcut(object sender, KeyEventArgs e)
        {
            ToString();
        }

        public void ShowShortcuts()
        {
            // With no inner control, showing or hiding shortcuts does nothing.
            if (mobjInnerControl != null)
                mobjInnerControl.ShowShortcuts();
        }

        public void HideShortcuts()
        {
            if (mobjInnerControl != null)
                mobjInnerControl.HideShortcuts();
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblNoItemSelected = new System.Windows.Forms.Label();
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // lblNoItemSelected
            // 
            this.lblNoItemSelected.AutoEllipsis = true;
            this.lblNoItemSelected.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblNoItemSelected.Location = new System.Drawing.Point(0, 0);
            this.lblNoItemSelected.Name = "lblNoItemSelected";
            this.lblNoItemSelected.Size = new System.Drawing.Size(464, 34);
            this.lblNoItemSelected.TabIndex = 0;
            this.lblNoItemSelected.Text = "(Não foi selecionado nenhum item para edição na tabela abaixo.)";
            this.lblNoItemSelected.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlContainer
            // 
            this.pnlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContainer.Location = new System.Drawing.Point(0, 34);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(464, 97);
            this.pnlContainer.TabIndex = 1;
            // 
            // EditContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContainer);
            this.Controls.Add(this.lblNoItemSelected);
            this.Name = "EditContainer";
            this.Size = new System.Drawing.Size(464, 131);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
