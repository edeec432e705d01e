/*
 * Borderless, topmost popup form that shows search results in a HyperTextExList docked above a
 * bottom panel. Its keyboard methods pass scrolling and selection straight to the list. The form's
 * state is copied to the list whenever it changes. ShowResults hands a result to the list and then
 * marks the form as showing results.
 */
using System.Windows.Forms;
using System.Drawing;

namespace TalnoZa.IntelliText.Hyper
{
    public class HyperTextExPopDown : Form
    {
        PopDownStates mobjState = PopDownStates.None;

        public HyperTextExPopDown()
        {
            InitializeComponent();

            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        #region Properties and Custom methods
        public PopDownStates State
        {
            get
            {
                return mobjState;
            }
            set
            {
                // Unchanged values are skipped, so the list's state is only pushed when it really
                // changes.
                if (mobjState != value)
                {
                    ChangeState(value);
                }
            }
        }

        /// <summary>
        /// Change the current state of the popdown and updates the
        /// internal item list's state
        /// </summary>
        /// <param name="newState"></param>
        private void ChangeState(PopDownStates newState)
        {
            mobjState = newState;
            // The list's own State setter repaints it, which swaps between the waiting, searching,
            // error and results drawings.
            htExItemsList.State = mobjState;
        }
        #endregion

        #region Event handlers
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Rectangle clientRect = this.ClientRectangle;
            // Width and height shrink by one so DrawRectangle's right and bottom edges stay inside
            // the client area: at 408x246 the border spans 0..407 by 0..245.
            clientRect.Width -= 1;
            clientRect.Height -= 1;

            e.Graphics.DrawRectangle(new Pen(Color.Silver),
                clientRect);
        }

        // custom paint
        private void pnlBottom_Paint(object sender, PaintEventArgs e)
        {
            CaldazoUtils.DrawBorder(pnlBottom, e.Graphics, (Border3DSide.Top));
        }
        #endregion

        #region Keyboard Methods
        // scroll
        public void ScrollUp()
        {
            htExItemsList.ScrollUp();
        }

        public void ScrollDown()
        {
            htExItemsList.ScrollDown();
        }

        // keys (selection)
        public void SelectionUp()
        {
            htExItemsList.SelectionUp();
        }

        public void SelectionDown()
        {
            htExItemsList.SelectionDown();
        }

        public void PageUp()
        {
            htExItemsList.PageUp();
        }

        public void PageDown()
        {
            htExItemsList.PageDown();
        }
        #endregion

        public void ShowResults(IntelliTextResult result)
        {
            // Setting Result already switches the list to ShowResults and resets its scroll and
            // selection. So if the form's state is already ShowResults, the guarded setter below
            // changing nothing is harmless.
            htExItemsList.Result = result;
            State = PopDownStates.ShowResults;
        }

        #region Windows Forms stuff
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlBottom;
        private HyperTextExList htExItemsList;

        private void InitializeComponent()
        {
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.htExItemsList = new HyperTextExList();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(1, 218);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(406, 27);
            this.pnlBottom.TabIndex = 0;
            this.pnlBottom.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlBottom_Paint);
            // 
            // htExItemsList
            // 
            this.htExItemsList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.htExItemsList.Location = new System.Drawing.Point(1, 1);
            this.htExItemsList.Name = "htExItemsList";
            this.htExItemsList.Result = null;
            this.htExItemsList.Size = new System.Drawing.Size(406, 217);
            this.htExItemsList.State = PopDownStates.None;
            this.htExItemsList.TabIndex = 1;
            // 
            // HyperTextExPopDown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(408, 246);
            this.ControlBox = false;
            this.Controls.Add(this.htExItemsList);
            this.Controls.Add(this.pnlBottom);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HyperTextExPopDown";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.ResumeLayout(false);

        }
        #endregion
    }
}
