/*
 * Draws a placeholder row: a grey prompt label inset 12 by 16 px, with horizontal rules along the
 * node's top and bottom edges. The nodes are built once in the constructor, so the message is
 * fixed for the node's lifetime.
 */
#region

using System.Drawing;

using Caldazo.Interaction.Lib.DrawModelLib.Nodes;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Positions;
using Caldazo.Interaction.Lib.Interaction.Queues;

#endregion

namespace Caldazo.Interaction.Lib.Interaction.Draw.Nodes
{
    public class EmptyProductNode : LayerNode
    {
        /// <summary>
        /// The initializer runs before either constructor body. The parameterless constructor
        /// therefore keeps this default text, while the other constructor overwrites it before
        /// InitializeNodes reads it.
        /// </summary>
        private readonly string _message = "(Insira Medicamento, Antibiótico ou Insumo)";

        public EmptyProductNode ( string message )
        {
            _message = message;
            InitializeNodes();
        }

        public EmptyProductNode ()
        {
            InitializeNodes();
        }

        private void InitializeNodes ()
        {
            // The label's text is copied from _message when the node is built; nothing updates it
            // later.
            new LabelNode().Apply( x =>
            {
                x.Text = _message;
                x.PositionHandler = new RelativePosition( this , new Point( 12 , 16 ) );
                x.Color = ColorTranslator.FromHtml("#666666");
                x.Font = ProductFonts.LABEL;
            } ).AppendTo( this );


            // Both lines anchor to this node's corners, so they stretch with whatever width the
            // node is given.
            new LineNode().Apply( x =>
            {
                x.Color = PaperInteractionQueue.DEFAULT_LINE_COLOR;
                x.PositionHandlerA =
                    new AnchoredPosition( this ).Anchor( AnchorPoints.Left ).Anchor( AnchorPoints.Top );
                x.PositionHandlerB =
                    new AnchoredPosition( this ).Anchor( AnchorPoints.Right ).Anchor( AnchorPoints.Top );
            } ).AppendTo( this );


            new LineNode().Apply( x =>
            {
                x.Color = PaperInteractionQueue.DEFAULT_LINE_COLOR;
                x.PositionHandlerA =
                    new AnchoredPosition( this ).Anchor( AnchorPoints.Left ).Anchor( AnchorPoints.Bottom );
                x.PositionHandlerB =
                    new AnchoredPosition( this ).Anchor( AnchorPoints.Right ).Anchor( AnchorPoints.Bottom );
            } ).AppendTo( this );
        }
    }
}
