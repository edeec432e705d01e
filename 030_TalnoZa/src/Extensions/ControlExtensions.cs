/*
 * Extension methods for WinForms controls: PutInto makes one control fill a container,
 * ControlBorderEx draws a 3D border using a static per-control map that is filled on setup and
 * emptied on disposal, and SetPopupOnMouseDown toggles a popup on each mouse press.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using TalnoZa.Shared.Popup;

namespace TalnoZa.Extensions
{
    public static class ControlExtensions
    {
        public static void PutInto(this Control control, Control container)
        {
            try
            {
                container.SuspendLayout();
                bool isAlreadyOnTheContainer = false;
                // The container is left untouched when its single child is already this control,
                // so the control is not removed and re-added; any other contents are cleared.
                if (container.Controls.Count == 1)
                {
                    var controlOnTheContainer = container.Controls.Cast<Control>().SingleOrDefault();
                    isAlreadyOnTheContainer = controlOnTheContainer == control;
                }

                if (!isAlreadyOnTheContainer)
                {
                    container.Controls.Clear();
                    // A null control just empties the container.
                    if (control != null)
                    {
                        container.Controls.Add(control);
                        control.Dock = DockStyle.Fill;
                    }
                }
            }
            finally
            {

                // Layout is resumed even if Clear or Add throws.
                container.ResumeLayout();
            }
        }

        public static bool IsDesignMode(this Control control)
        {
            // The control argument is not used; the result comes from the process-wide
            // LicenseManager usage mode.
            return LicenseManager.UsageMode == LicenseUsageMode.Designtime;
        }

        /// <summary>
        /// Holds each bordered control's style and sides until that control is disposed.
        /// </summary>
        private static readonly Dictionary<Control, BorderConfig> _borderConfigMap = new Dictionary<Control, BorderConfig>();

        internal class BorderConfig
        {
            public Border3DStyle Style { get; set; }
            public Border3DSide Sides { get; set; }
        }

        public static void ControlBorderEx(this Control control, Border3DSide border3DSides = Border3DSide.All, Border3DStyle border3DStyle = Border3DStyle.Etched)
        {
            InitializeBorderSetup(control, border3DSides, border3DStyle);
            // Unhooking on Disposed removes the map entry, so the static dictionary does not keep
            // disposed controls reachable.
            control.Disposed += (sender, args) => FinishBorderSetup((Control)sender);
        }

        private static void InitializeBorderSetup(Control control, Border3DSide sides, Border3DStyle style)
        {
            _borderConfigMap[control] = new BorderConfig { Sides = sides, Style = style };
            control.Paint += ControlBorderEx_OnPaint;
        }

        private static void FinishBorderSetup(Control control)
        {
            _borderConfigMap.Remove(control);
            control.Paint -= ControlBorderEx_OnPaint;
        }

        private static void ControlBorderEx_OnPaint(object sender, PaintEventArgs e)
        {
            var control = (Control)sender;
            var config = _borderConfigMap[control];
            // The border covers the whole control area starting at 0,0; for example, a 100x20
            // control gets a 100x20 rectangle.
            ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(Point.Empty, control.Size), config.Style, config.Sides);
        }

        public static void SetPopupOnMouseDown(this Control control, Control popupControl)
        {
            // One popup container is created per call and captured by the handler below.
            var popupContainer = new PopupContainer(control);
            popupContainer.Content(popupControl);

            control.MouseDown += (sender, args) =>
            {
                if (popupContainer.Visible)
                    popupContainer.Hide();
                else
                    popupContainer.Show();
            };

        }
    }
}
