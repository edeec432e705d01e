/*
 * Provides fluent setters for header labels. The generic parameter makes each setter return the
 * caller's own subclass type, so chained calls keep access to that subclass's members.
 */
namespace Caldazo.Interaction.Lib.Interaction.Draw.Nodes
{
    public static class HeaderLabelNodeExtensios
    {
        public static THeaderLabelNode SetTitle < THeaderLabelNode > ( this THeaderLabelNode node , string title ) where THeaderLabelNode : HeaderLabelNode
        {
            node.Title = title;
            return node;
        }

        public static THeaderLabelNode SetText < THeaderLabelNode > ( this THeaderLabelNode node , string text ) where THeaderLabelNode : HeaderLabelNode
        {
            node.Text = text;
            return node;
        }
    }
}
