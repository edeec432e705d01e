/*
 * Flattens a tree view into one list of all its nodes in depth-first pre-order.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ControlsLib.TreeView
{
    public static class TreeViewExtensions
    {
        public static List<TreeNode> GetAllNodes(this System.Windows.Forms.TreeView _self)
        {
            var list = new List<TreeNode>();

            // Roots are taken in collection order, and an empty tree yields an empty list.
            foreach (TreeNode node in _self.Nodes)
            {
                list.AddRange(node.GetAllNodes());
            }
            return list;
        }

        public static List<TreeNode> GetAllNodes(this TreeNode _self)
        {
            var list = new List<TreeNode>();

            // The node is added before its children, so each parent comes ahead of its
            // descendants.
            list.Add(_self);

            foreach (TreeNode node in _self.Nodes)
            {
                list.AddRange(node.GetAllNodes());
            }
            return list;
        }
    }
}
