using System.Windows.Forms;

namespace ControlsLib.TreeView
{
    /// <summary>
    /// A check-box tree in which the user's check or uncheck of a node is carried down to all of
    /// its descendants, so a whole branch is switched at once. Each descendant raises its own
    /// BeforeCheck/AfterCheck (a cancelled one keeps its state); checks set by code stay on their
    /// own node.
    /// </summary>
    public class TriStateTreeView : System.Windows.Forms.TreeView
    {
        private bool _cascading;

        public TriStateTreeView()
        {
            CheckBoxes = true;
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);

            if (_cascading || e.Node == null || e.Action == TreeViewAction.Unknown)
            {
                return;
            }

            _cascading = true;
            try
            {
                BeginUpdate();
                SetChildren(e.Node, e.Node.Checked);
            }
            finally
            {
                EndUpdate();
                _cascading = false;
            }
        }

        private static void SetChildren(TreeNode node, bool isChecked)
        {
            foreach (TreeNode child in node.Nodes)
            {
                if (child.Checked != isChecked)
                {
                    child.Checked = isChecked;
                }
                SetChildren(child, isChecked);
            }
        }
    }
}
