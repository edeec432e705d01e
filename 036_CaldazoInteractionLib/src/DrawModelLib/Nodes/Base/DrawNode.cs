using System.Collections;
using System.Linq;
using System.Drawing;
using System.Dynamic;

namespace Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base
{
    /// <summary>
    /// Basic draw node, has no own position or dimension. <see cref="OnPaint(System.Drawing.Graphics)"/> should be overriden and
    /// called with children to allow them paint themselves. They are relative to node they were added in.
    /// </summary>
    public abstract class DrawNode : CollectionBase
    {
        /// <summary>
        /// Paints itself and all the children.
        /// </summary>
        /// <param name="g">Graphics context on which to draw.</param>
        public abstract void OnPaint(Graphics g);

        /// <summary>
        /// Kept in step with collection membership by the On* overrides below, not by the public
        /// Add or Remove methods.
        /// </summary>
        private DrawNode _parentNode;
        private bool _visible = true;
        /// <summary>
        /// One expando per node, created with the node and never replaced, so layout values written
        /// to it stay until the node is dropped.
        /// </summary>
        private readonly ExpandoObject _layoutInfo = new ExpandoObject();
        /// <summary>
        /// Basic node constructor where node should determine it's own Position.
        /// </summary>
        protected DrawNode()
        {
            // The field already starts as true; the setter call keeps the parameterless
            // constructor in line with that.
            Visible = true;
        }
        /// <summary>
        /// Constructs draw node with specified parent node.
        /// </summary>
        /// <param name="parentNode">Node in which this one will be inserted.</param>
        protected DrawNode(DrawNode parentNode)
        {           
            // Only an initial link; it is overwritten when the node is inserted into or removed
            // from a parent collection.
            _parentNode = parentNode;
        }
        /// <summary>
        /// Dynamic data holder specifically used for node layouting and only makes sense in ILayoutNode context.
        /// If used elsewhere is behaves just like regular expando object.
        /// </summary>
        public dynamic LayoutInfo
        {
            get { return _layoutInfo; }
        }

        protected DrawNode Parent { get { return _parentNode;} }
        /// <summary>
        /// Visibility of node in the drawing model.
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }
        /// <summary>
        /// Gets or sets collection element on a given index
        /// </summary>
        /// <param name="index">Zero based element index</param>
        /// <returns>Collection element on a give index</returns>
        public DrawNode this[int index]
        {

            // The cast fails for any element that is not a DrawNode; the typed Add, Insert and
            // indexer keep only DrawNode values in the list.
            get { return (DrawNode)List[index]; }
            set { List[index] = value; }
        }
        /// <summary>
        /// Adds element to the collection.
        /// </summary>
        /// <param name="value">Element to be added</param>
        /// <returns>Zero based index of added element</returns>
        public int Add(DrawNode value)
        {
            return (List.Add(value));
        }
        /// <summary>
        /// Gets zero based index of item in collections
        /// </summary>
        /// <param name="value">Element in collection</param>
        /// <returns>Zero based index of item in collection if exists, otherwise -1</returns>
        public int IndexOf(DrawNode value)
        {
            return (List.IndexOf(value));
        }

        /// <summary>
        /// Inserts element into the collection at defined position.
        /// </summary>
        /// <param name="index">Zero based index where item will be placed.</param>
        /// <param name="value">Element to be inserted in the collection.</param>
        public void Insert(int index, DrawNode value)
        {
            List.Insert(index, value);
        }

        /// <summary>
        /// Remove element from collection
        /// </summary>
        /// <param name="value">Element to be removed from the collection</param>
        public void Remove(DrawNode value)
        {
            List.Remove(value);
        }

        /// <summary>
        /// Check whether collection contains this element
        /// </summary>
        /// <param name="value">Element to search for</param>
        /// <returns>If collection contains element returns 
        /// <c>true</c>, otherwise <c>false</c>
        ///</returns>
        public bool Contains(DrawNode value)
        {
            return (List.Contains(value));
        }

        /// <summary>
        /// Typed enumeration of the children, so <c>foreach (var x in node)</c> yields DrawNode.
        /// </summary>
        public new System.Collections.Generic.IEnumerator<DrawNode> GetEnumerator()
        {
            return List.Cast<DrawNode>().GetEnumerator();
        }

        /// <summary>
        /// Children are detached before the list is emptied, so a cleared node leaves no child
        /// pointing back at it as its parent.
        /// </summary>
        protected override void OnClear()
        {
            foreach (DrawNode node in List)
                node._parentNode = null;
            base.OnClear();
        }

        /// <summary>
        /// A removed child no longer refers to this node, so it can be added to another parent
        /// without a stale link.
        /// </summary>
        protected override void OnRemove(int index, object value)
        {
            ((DrawNode)value)._parentNode = null;
            base.OnRemove(index, value);
        }

        /// <summary>
        /// Insert and Add both pass through here, so any node placed in this collection takes this
        /// node as its parent, whatever parent was given to its constructor.
        /// </summary>
        protected override void OnInsert(int index, object value)
        {
            ((DrawNode)value)._parentNode = this;
            base.OnInsert(index, value);
        }

        /// <summary>
        /// Replacing by index moves the parent link from the old element to the new one, so only
        /// elements in the list point here.
        /// </summary>
        protected override void OnSet(int index, object oldValue, object newValue)
        {
            ((DrawNode)oldValue)._parentNode = null;
            ((DrawNode)newValue)._parentNode = this;
            base.OnSet(index, oldValue, newValue);
        }

        /// <summary>
        /// Paints this node if it's visible on given <see cref="Graphics"/> context .
        /// </summary>
        /// <param name="g">Graphics context</param>
        public void Paint(Graphics g)
        {
            // A hidden node skips OnPaint entirely, so none of its children are painted either,
            // whatever their own Visible value.
            if (Visible)
                OnPaint(g);
        }
        /// <summary>
        /// Measures rectangle this node occupies.
        /// </summary>
        /// <param name="rectF">Positions of parent node.</param>
        /// <param name="context">Context of drawing and measuring.</param>
        /// <returns>Rectangle that node occupies on a screen.</returns>
        public virtual RectangleF Measure(RectangleF rectF, NodeContext context)
        {
            // The base node has no own geometry and simply takes up the rectangle it is given.
            return rectF;
        }
    }
    /// <summary>
    /// Fluent extensions for draw node.
    /// </summary>
    public static class DrawNodeExtensions
    {
        /// <summary>
        /// Adds child draw node to parent node (combines nodes).
        /// </summary>
        /// <typeparam name="TDrawNode">Type of child node (derived from <see cref="DrawNode"/>).</typeparam>
        /// <param name="childNode">Node to append.</param>
        /// <param name="parentNode">Node to append to.</param>
        /// <returns>Child node.</returns>
        public static TDrawNode AppendTo<TDrawNode>(this TDrawNode childNode, DrawNode parentNode) where TDrawNode : DrawNode
        {
            // The child's parent link is set by OnInsert during Add.
            parentNode.Add(childNode);
            return childNode;
        }
        /// <summary>
        /// Returns last child of defined type.
        /// </summary>
        /// <typeparam name="TDrawNode">Type of child node (derived from <see cref="DrawNode"/>).</typeparam>
        /// <param name="node">Parent node</param>
        /// <returns>Last child of specified type.</returns>
        public static TDrawNode LastChildOfType<TDrawNode>(this DrawNode node) where TDrawNode : DrawNode
        {
            // Returns null when the node has no child of the requested type.
            return node.OfType<TDrawNode>().LastOrDefault();
        }
        /// <summary>
        /// Applies specified action to a node without changing the node itselft or its parent.
        /// </summary>
        /// <typeparam name="TDrawNode">Type of node (<see cref="DrawNode"/>).</typeparam>
        /// <param name="childNode">Node to apply action on.</param>
        /// <param name="action">Action to apply on.</param>
        /// <returns>Same node.</returns>
        public static TDrawNode Apply<TDrawNode>(this TDrawNode childNode, System.Action<TDrawNode> action) where TDrawNode : DrawNode
        {
            // The action runs at once, and the same node is returned so calls can be chained.
            action(childNode);
            return childNode;
        }
    }
}
