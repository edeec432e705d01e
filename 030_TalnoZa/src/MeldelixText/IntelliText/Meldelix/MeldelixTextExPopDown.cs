/*
 * Borderless, topmost pop-down form that shows the results list above a bottom panel. State set on
 * the form is passed on to the list, and the scrolling and selection methods forward straight to
 * the list. ShowResults assigns the result to the list, which switches the list to ShowResults
 * itself, then records the same state on the form.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using TalnoZa;
using TalnoZa.KurupiText.IntelliText;

namespace TalnoZa.MeldelixText.IntelliText.Meldelix
{
    public partial class MeldelixTextExPopDown : Form
    {
        PopDownStates mobjState;
        
        public PopDownStates State
        {
            set
            {
                // Only a real change reaches ChangeState, so the list is updated only then.
                if (mobjState != value)
                {
                    ChangeState(value);
                }
            }
            get
            {
                return mobjState;
            }
        }

        public MeldelixTextExPopDown()
        {
            InitializeComponent();

            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        #region - State Control - 

        /// <summary>
        /// Method to update control state and do operations to define the next state.
        /// </summary>
        /// <param name="newState">New state to change current one.</param>
        void ChangeState(PopDownStates newState)
        {
            mobjState = newState;
            htExItemsList.State = mobjState;
        }

        #endregion

        #region - Event Handlers - 

        /// <summary>
        /// Width and height are reduced by 1 so the 1-pixel silver border's right and bottom edges
        /// fall inside the client area; the form's 1-pixel padding keeps the docked children off
        /// it.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            //Paint border rectangle
            Rectangle clip = this.ClientRectangle;
            clip.Width -= 1;
            clip.Height -= 1;
            e.Graphics.DrawRectangle(new Pen(Color.Silver), clip);
        }

        private void pnlBottom_Paint(object sender, PaintEventArgs e)
        {
            //Draw border on Top side of pnlBottom control
            CaldazoUtils.DrawBorder(pnlBottom, e.Graphics, Border3DSide.Top);
        }


        #endregion

        #region - Item List Control - 

        public void ScrollUp()
        {
            htExItemsList.ScrollUp();
        }

        public void ScrollDown()
        {
            htExItemsList.ScrollDown();
        }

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

        /// <summary>
        /// The Result setter resets the list's selection and scroll before the form's state
        /// changes.
        /// </summary>
        public void ShowResults(IntelliTextResult result)
        {
            htExItemsList.Result = result;
            State = PopDownStates.ShowResults;
        }

        #endregion
        
    }
}
