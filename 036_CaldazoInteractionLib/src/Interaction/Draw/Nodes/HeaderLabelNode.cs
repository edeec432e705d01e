/*
 * Draws a one-line header as two labels side by side in a GroupNode: a regular-weight title at the
 * origin, followed by bold text in the same 30 px font family.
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
    public class HeaderLabelNode : GroupNode
    {
        private static readonly Font TEXT_FONT = new Font( "Franklin Gothic Book" , 30f , FontStyle.Bold , GraphicsUnit.Pixel );
        /// <summary>
        /// Built from TEXT_FONT with only the style changed, so title and text share family and
        /// size and differ only in weight.
        /// </summary>
        private static readonly Font TITLE_FONT = new Font( TEXT_FONT , FontStyle.Regular );
        private LabelNode _textNode;
        private LabelNode _titleNode;

        public HeaderLabelNode ()
        {
            CreateNodesTree();
        }

        private void CreateNodesTree ()
        {
            _titleNode = new LabelNode()
                .SetPosition( new RelativePosition( this , new Point() ) )
                .SetFont( TITLE_FONT )
                .AppendTo( this );

            // LastChildOfType<LabelNode>() is evaluated here, while the title is the only
            // LabelNode child, so the text anchors to the title's right side. Appending another
            // label before this line would change the anchor.
            _textNode = new LabelNode()
                .SetPosition( new AnchoredPosition( this.LastChildOfType<LabelNode>() ).Anchor( AnchorPoints.Right ) )
                .SetFont( TEXT_FONT )
                .AppendTo( this );
        }

        public string Title
        {
            get { return _titleNode.Text; }
            set { _titleNode.Text = value; }
        }

        public string Text
        {
            get { return _textNode.Text; }
            set { _textNode.Text = value; }
        }
    }
}
