/*
 * Holds a button's text and picture, and an event-args type that carries one such button and
 * refuses null.
 */
using System;
using System.Drawing;

namespace TalnoZa.Buttons
{
    public class LengthenButton
    {
        /// <summary>
        /// Starts empty, so a button made with the parameterless constructor reports an empty Text,
        /// not null.
        /// </summary>
        private string mstrText = string.Empty;
        private System.Drawing.Image mobjPicture;

        /// <summary>
        /// A plain delegate field, not an event, so any code in the assembly can assign or invoke
        /// it.
        /// </summary>
        internal EventHandler RefreshRequired;

        public LengthenButton()
        {
            
        }

        public LengthenButton(string text, System.Drawing.Image picture)
        {
            mstrText = text;
            mobjPicture = picture;
        }

        public string Text
        {
            get { return mstrText; }
            set
            {
                mstrText = value; 
            }
        }

        public Image Picture
        {
            get { return mobjPicture; }
            set
            {
                mobjPicture = value;
            }
        }


        /// <summary>
        /// Invokes RefreshRequired with this button as sender, skipping the call when no handler is
        /// attached.
        /// </summary>
        private void Refresh()
        {
            if (RefreshRequired != null) RefreshRequired(this, EventArgs.Empty);
        }
    }

    public class LengthenButtonEventArgs : EventArgs
    {
        private LengthenButton mobjButton;

        public LengthenButtonEventArgs(LengthenButton button)
        {
            // Rejecting null here keeps Button non-null for every instance.
            if (button == null) throw new ArgumentNullException("button");
            mobjButton = button;
        }

        public LengthenButton Button { get { return mobjButton; } }
    }

}
