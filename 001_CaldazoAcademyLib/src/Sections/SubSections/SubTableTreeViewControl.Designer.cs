namespace Caldazo.Academy.Lib.Sections.SubSections
{
    partial class SubTableTreeViewControl
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.treeViewCtrl = new ControlsLib.TreeView.TriStateTreeView();
            this.SuspendLayout();
            // 
            // dlvTable
            // 
            this.dlvTable.Visible = false;
            // 
            // treeViewCtrl
            // 
            this.treeViewCtrl.CheckBoxes = true;
            this.treeViewCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewCtrl.HideSelection = false;
            this.treeViewCtrl.Location = new System.Drawing.Point(0, 30);
            this.treeViewCtrl.Name = "treeViewCtrl";
            this.treeViewCtrl.Size = new System.Drawing.Size(602, 168);
            this.treeViewCtrl.TabIndex = 2;
            // 
            // SubTableTreeViewControl
            // 
            this.Controls.Add(this.treeViewCtrl);
            this.Controls.SetChildIndex(this.treeViewCtrl, 0);
            this.Name = "SubTableTreeViewControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected ControlsLib.TreeView.TriStateTreeView treeViewCtrl;
    }
}
