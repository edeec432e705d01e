/*
 * Paints the header of an access ticket: the inherited title in 28-point Franklin Gothic Medium,
 * with the person type's description in 13-point Tahoma above it. PersonType starts as pupil in
 * the constructor, so callers set it before painting to label another type.
 */
using System;
using System.Drawing;

using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.Sections;
using EnumsUtil = Caldazo.Academy.Lib.EnumsUtil;

namespace Caldazo.Academy.AccessControlPlugin.Sections.Controls
{
    public class AccessTicketHeaderControl : HeaderControl
    {
        private System.ComponentModel.IContainer components = null;

        public AccessTicketHeaderControl()
            : base()
        {
            // Kept as a short and cast back to EnumPersonType in DrawTitle to get its description
            // text.
            this.PersonType = (short)EnumsUtil.EnumPersonType.Pupil;

            InitializeComponent();
        }

        public short PersonType { get; set; }
        public bool IsBirthday { get; set; }

        protected override void DrawTitle(Graphics g)
        {
            g.DrawString(this.mstrTitle, new Font("Franklin Gothic Medium", 28, FontStyle.Regular, GraphicsUnit.Point), new System.Drawing.SolidBrush(Color.Black), 60, 20);
            // The RectangleF at (64, 5), 394 by 40, bounds the description, so long text wraps
            // inside that box rather than running across the title.
            g.DrawString(((EnumsUtil.EnumPersonType)this.PersonType).GetDescription(), new Font("Tahoma", 13, FontStyle.Regular, GraphicsUnit.Point), new System.Drawing.SolidBrush(Color.Black), new RectangleF(64, 5, 394, 40));
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
