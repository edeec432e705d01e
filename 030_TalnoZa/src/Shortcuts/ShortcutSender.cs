namespace TalnoZa.Shortcuts
{
    using System;
    using System.Collections;
    using System.Windows.Forms;

    /// <summary>
    /// This class is used in forms with lots of different shortcut
    /// controls to let shortcuts used after solving them.
    /// </summary>
    public static class ShortcutSender
    {
        /// <summary>
        /// Applies a set of keyboard shortcuts to the specified controls collection based on the key event,
        /// solving them if they are visible.
        /// </summary>
        /// <param name="sender">The event sender object.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
        /// <param name="objControlsList">A collection of controls to which the keyboard shortcuts should be applied.</param>
        public static void Send(object sender, KeyEventArgs e, ICollection objControlsList)
        {
            // Every item is cast to Control, so a collection holding anything else throws
            // InvalidCastException here; an empty collection does nothing.
            foreach (Control objCtl in objControlsList)
            {
                if (objCtl.Visible)
                {
                    // A shortcut control handles the key itself, so its children are never
                    // searched; only plain containers are descended into.
                    if (objCtl is IShortcutControl)
                    {
                        ((IShortcutControl)objCtl).SolveShortcut(sender, e);
                    }
                    else
                    {
                        // Recursion follows the control tree, so depth grows with nesting of
                        // non-shortcut containers.
                        Send(sender, e, objCtl.Controls);
                    }
                }
            }
        }

        /// <summary>
        /// Shows all the keyboard shortcuts for the specified owner control.
        /// </summary>
        /// <param name="objOwnerControl">The owner control.</param>
        public static void Show(Control objOwnerControl)
        {
            foreach (Control control in objOwnerControl.Controls)
            {
                if (control.Visible)
                {
                    if (control is IShortcutControl)
                    {
                        // The rectangle is in the owner's client coordinates starting at zero,
                        // matching the child's Location, which is relative to its parent.
                        var parentRectangle = new System.Drawing.Rectangle(System.Drawing.Point.Empty, objOwnerControl.Size);
                        // Only the top-left corner is tested, so a control starting inside the
                        // owner counts even if it extends past the edge; one placed at a negative
                        // offset is skipped.
                        if (parentRectangle.Contains(control.Location))
                            ((IShortcutControl)control).ShowShortcuts();
                    }
                    else
                    {
                        Show(control);
                    }
                }
            }
        }

        /// <summary>
        /// Hides the keyboard shortcuts from the specified control.
        /// </summary>
        /// <param name="ownerControl">The owner control.</param>
        public static void Hide(Control ownerControl)
        {
            foreach (Control control in ownerControl.Controls)
            {
                // Unlike Show, visibility is not checked, so hints are hidden on hidden controls
                // too and hidden containers are still searched.
                if (control is IShortcutControl)
                {
                    var parentRectangle = new System.Drawing.Rectangle(System.Drawing.Point.Empty, ownerControl.Size);
                    if (parentRectangle.Contains(control.Location))
                        ((IShortcutControl)control).HideShortcuts();
                }
                else
                {
                    Hide(control);
                }
            }
        }
    }
}
