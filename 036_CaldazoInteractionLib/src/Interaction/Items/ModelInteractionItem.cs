/*
 * Binds an item to a non-null model and to draw nodes inside a layer node. Link registers, for one
 * draw node, an action that copies model data into it. Load runs every registered action against
 * the current Model, so calling Load after the model changes refreshes the nodes. Paint reads
 * location and size from the layer node's handlers, measures the node in that rectangle and paints
 * it. The extension methods let Link and Unlink be chained from a draw node.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Caldazo.Interaction.Lib.DrawModelLib;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base;
using Caldazo.Interaction.Lib.Interaction.Adapters;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Interaction.Lib.Interaction.Items
{
    public abstract class ModelInteractionItem<TModel> : DynamicInteractionItem
        where TModel : class, new()
    {
        public TModel Model { get; set; }

        /// <summary>
        /// Holds one entry per linked draw node in registration order, which is also the order in
        /// which Load runs their actions.
        /// </summary>
        private readonly List<ILinkInfo> _linkInfoList = new List<ILinkInfo>();

        private readonly LayerNode _mainLayerNode = new LayerNode();

        protected LayerNode MainLayerNode
        {
            get { return _mainLayerNode; }
        }

        /// <summary>
        /// A null model throws ArgumentNullException. Otherwise the item counts as non-empty,
        /// allows up to 1000 multi-items, and its layer node takes its position and size handlers
        /// from an adapter over this item.
        /// </summary>
        protected ModelInteractionItem(TModel model)
		{
			if (model == null)
				throw new ArgumentNullException("model");

			IsEmpty = false;
			MultiItemMaxItems = 1000;
			Model = model;
			_mainLayerNode.SetMixedHandlers(new DynamicInteractionItemAdapter(this));
		}

        public override void Paint(Graphics g, Font font, ItemStates state, Point translateOffset)
        {
            Point location = _mainLayerNode.PositionHandler.GetLocation();
            Size size = _mainLayerNode.SizeHandler.GetSize();
            RectangleF rect = new RectangleF(location, size);

            // Measure runs before Paint on every call, with a new context built on the current
            // Graphics.
            NodeContext context = new NodeContext(g);
            _mainLayerNode.Measure(rect, context);
            _mainLayerNode.Paint(g);
        }

        public override object GetModel()
        {
            return Model;
        }

        public override void Load()
        {
            // Throws InvalidOperationException when Model.IsNull() holds, before any link action
            // runs.
            if (Model.IsNull())
                throw new InvalidOperationException("Model não pode ser nulo");

            foreach (var info in this._linkInfoList)
                info.LoadLink(Model);
        }

        public void Link<TDrawNode>(TDrawNode drawNode, Action<TDrawNode, TModel> loadAction)
            where TDrawNode : DrawNode
        {
            // A second Link for the same node, compared with ==, is ignored, so the first action
            // is kept. The check only covers entries created with the same TDrawNode type
            // argument.
            if (_linkInfoList.OfType<LinkInfo<TDrawNode>>().Any(x => x.DrawNode == drawNode))
                return;

            this._linkInfoList.Add(new LinkInfo<TDrawNode>(drawNode, loadAction));
        }

        public void Unlink<TDrawNode>(TDrawNode drawNode)
            where TDrawNode : DrawNode
        {
            // Unlinking a node that was never linked does nothing.
            var value = _linkInfoList.OfType<LinkInfo<TDrawNode>>()
                                     .FirstOrDefault(x => x.DrawNode == drawNode);

            if (value != null)
                _linkInfoList.Remove(value);
        }

        /// <summary>
        /// Pairs a draw node with its load action. Both are required, so passing null for either
        /// throws as soon as Link builds the entry.
        /// </summary>
        private class LinkInfo<TDrawNode> : ILinkInfo
            where TDrawNode : DrawNode
        {
            private readonly TDrawNode _drawNode;
            private readonly Action<TDrawNode, TModel> _loadAction;

            public LinkInfo(TDrawNode drawNode, Action<TDrawNode, TModel> loadAction) 
            {
                if (drawNode == null)
                    throw new ArgumentNullException("drawNode");
                if (loadAction == null)
                    throw new ArgumentNullException("loadAction");

                _drawNode = drawNode;
                _loadAction = loadAction;
            }

            void ILinkInfo.LoadLink(TModel model)
            {
                _loadAction.Invoke(_drawNode, model);
            }

            public TDrawNode DrawNode { get { return _drawNode; } }
        }

        /// <summary>
        /// Lets one list hold LinkInfo entries of different TDrawNode types, and lets Load call
        /// them all the same way.
        /// </summary>
        private interface ILinkInfo
        {
            void LoadLink(TModel model);
        }
    }

    public static class ModelInteractionItemExtensions
    {
        /// <summary>
        /// Returns the same node so that the call can be chained while the node is being built.
        /// </summary>
        public static TDrawNode Link<TDrawNode, TModel>(this TDrawNode drawNode, 
            ModelInteractionItem<TModel> modelInteractionItem, Action<TDrawNode, TModel> loadAction) 
            where TDrawNode : DrawNode 
            where TModel : class, new()
        {
            modelInteractionItem.Link(drawNode, loadAction);
            return drawNode;
        }

        public static TDrawNode Unlink<TDrawNode, TModel>(this TDrawNode drawNode, ModelInteractionItem<TModel> modelInteractionItem)
            where TDrawNode : DrawNode
            where TModel : class, new()
        {
            modelInteractionItem.Unlink(drawNode);
            return drawNode;
        }
    }
}
