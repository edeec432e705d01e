/*
 * Stacks three labels vertically: a small title at the node's origin, a larger value text under
 * it, and a grey extra line under the value. Each label is anchored to the bottom-left of the one
 * above, so a taller line pushes the next one down. The properties only set the text of those
 * labels.
 */
#region

using System.Drawing;

using Caldazo.Interaction.Lib.DrawModelLib.Nodes;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Positions;

#endregion

namespace Caldazo.Interaction.Lib.Interaction.Draw.Nodes
{
    public class DescriptionLabelNode : LayerNode
    {
        /// <summary>
        /// The fonts are static, so every instance shares the same Font objects. Sizes are in
        /// pixels: 12 for the title, 20 for the value and 12 for the extra line.
        /// </summary>
        private static readonly Font SIMPLE_LABEL_FONT = new Font( "Franklin Gothic Book" , 12f , FontStyle.Regular , GraphicsUnit.Pixel );
        private static readonly Font SIMPLE_VALUE_FONT = new Font( "Franklin Gothic Medium" , 20f , FontStyle.Regular , GraphicsUnit.Pixel );
        private static readonly Font EXTRA_INFO_FONT = new Font( "Tahoma" , 12f , FontStyle.Regular , GraphicsUnit.Pixel );
        private readonly LabelNode _extraText;
        private readonly LabelNode _labelNodeText;
        private readonly LabelNode _valueText;

        public DescriptionLabelNode ()
        {
            // The title is the anchor for the whole stack; moving it moves the other two labels as
            // well.
            _labelNodeText = new LabelNode()
                .SetPosition( new RelativePosition( this , new Point( 0 , 0 ) ) )
                .SetFont( SIMPLE_LABEL_FONT )
                .AppendTo( this );

            _valueText = new LabelNode()
                .SetPosition( new AnchoredPosition( _labelNodeText ).Anchor( AnchorPoints.Left ).Anchor( AnchorPoints.Bottom ) )
                .SetFont( SIMPLE_VALUE_FONT )
                .AppendTo( this );

            _extraText = new LabelNode()
                .SetPosition( new AnchoredPosition( _valueText ).Anchor( AnchorPoints.Left ).Anchor( AnchorPoints.Bottom ) )
                .SetFont( EXTRA_INFO_FONT )
                .SetColor( ColorTranslator.FromHtml( "#666666" ) )
                .AppendTo( this );
        }

        /// <summary>
        /// Title, Text and ExtraText read and write the label text directly.
        /// </summary>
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
    }
}
