/*
 * Builds a three-line text block inside a group node. A title label sits at the group's origin, a
 * value label hangs from the title's left and bottom anchors, and an extra-info label hangs the
 * same way from the value label. The Title, Text and ExtraText properties read and write those
 * labels' Text directly. The generic Set* extension methods wrap those setters so calls can be
 * chained while keeping the caller's own subclass type.
 */
using System.Drawing;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Positions;

namespace Caldazo.Interaction.Lib.Interaction.Draw.Nodes
{
    public class SmallLabelNode : GroupNode
    {
        #region Private Fields

        private readonly LabelNode _extraText;
        private readonly LabelNode _labelNodeText;
        private readonly LabelNode _valueText;

        #endregion

        public SmallLabelNode()
        {
            // The title is the only label positioned against the group itself. The other two
            // follow it through anchors, so moving the group moves the whole stack.
            _labelNodeText = new LabelNode()
                .SetFont(SIMPLE_LABEL_FONT)
                .SetPosition(new RelativePosition(this, new Point(0, 0)))
                .AppendTo(this);

            _valueText = new LabelNode()
                .SetFont(SIMPLE_VALUE_FONT)
                .SetPosition(
                    new AnchoredPosition(_labelNodeText).Anchor(AnchorPoints.Left).Anchor(AnchorPoints.Bottom))
                .AppendTo(this);

            // This label is created after the value label because its anchor needs that label's
            // instance.
            _extraText = new LabelNode()
                .SetColor(ColorTranslator.FromHtml("#666666"))
                .SetPosition(
                    new AnchoredPosition(_valueText).Anchor(AnchorPoints.Left).Anchor(AnchorPoints.Bottom))
                .SetFont(EXTRA_INFO_FONT)
                .AppendTo(this);
        }

        #region Public Properties

        public string Title
        {
            get { return _labelNodeText.Text; }
            set { _labelNodeText.Text = value; }
        }

        public string Text
        {
            get { return _valueText.Text; }
            set { _valueText.Text = value; }
        }

        public string ExtraText
        {
            get { return _extraText.Text; }
            set { _extraText.Text = value; }
        }

        #endregion

        #region Private Static Members

        /// <summary>
        /// Static readonly initializers run before any instance constructor, so these fonts are
        /// ready even though they are declared below the constructor. Each Font object is shared by
        /// every instance, and its size is in pixels rather than points.
        /// </summary>
        private static readonly Font SIMPLE_LABEL_FONT = new Font("Franklin Gothic Book", 12, FontStyle.Regular,
                                                                 GraphicsUnit.Pixel);

        private static readonly Font SIMPLE_VALUE_FONT = new Font("Franklin Gothic Medium", 20, FontStyle.Regular,
                                                                  GraphicsUnit.Pixel);

        private static readonly Font EXTRA_INFO_FONT = new Font("Tahoma", 12, FontStyle.Regular, GraphicsUnit.Pixel);

        #endregion
    }

    public static class DrawSimpleLabelExtensions
    {
        /// <summary>
        /// The generic parameter lets the call return the caller's exact subclass type, so
        /// subclass-specific calls can follow in the same chain.
        /// </summary>
        public static TSmallLabelNode SetTitle<TSmallLabelNode>(this TSmallLabelNode smallLabel, string text)
            where TSmallLabelNode : SmallLabelNode
        {
            smallLabel.Title = text;
            return smallLabel;
        }

        public static TSmallLabelNode SetText<TSmallLabelNode>(this TSmallLabelNode smallLabel, string text)
            where TSmallLabelNode : SmallLabelNode
        {
            smallLabel.Text = text;
            return smallLabel;
        }

        public static TSmallLabelNode SetExtraText<TSmallLabelNode>(this TSmallLabelNode smallLabel, string text)
            where TSmallLabelNode : SmallLabelNode
        {
            smallLabel.ExtraText = text;
            return smallLabel;
        }
    }
}
