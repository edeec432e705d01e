using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ControlsLib.TreeView;

namespace Caldazo.Academy.Lib.Sections.SubSections
{
    /// <summary>
    /// Sub tabela exibida como árvore de caixas de seleção (casos de uso de um perfil de acesso).
    /// Cada linha vira um nó, posicionado pelos trechos da DESCRIPTION separados por '\';
    /// o nó fica marcado quando a coluna CheckStateColumnName da linha não é nula.
    /// </summary>
    public partial class SubTableTreeViewControl : SubTableControl
    {
        private bool _loading;

        public SubTableTreeViewControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Coluna que indica se o nó está marcado.
        /// </summary>
        public string CheckStateColumnName { get; set; }

        /// <summary>
        /// Verdadeiro enquanto a árvore está sendo preenchida.
        /// </summary>
        public bool Loading
        {
            get { return _loading; }
        }

        /// <summary>
        /// Preenche a árvore com as linhas da primeira tabela. Pode ser chamado fora da thread
        /// da tela.
        /// </summary>
        protected new void FillTable(DataSet dataSource)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<DataSet>(FillTable), dataSource);
                return;
            }

            _loading = true;
            treeViewCtrl.BeginUpdate();
            try
            {
                treeViewCtrl.Nodes.Clear();
                if (dataSource == null || dataSource.Tables.Count == 0)
                {
                    return;
                }

                var nodes = new Dictionary<string, TreeNode>(StringComparer.OrdinalIgnoreCase);
                foreach (DataRow row in dataSource.Tables[0].Rows)
                {
                    string description = Convert.ToString(row["DESCRIPTION"]);
                    TreeNode node = GetNode(nodes, description);
                    node.Tag = row;
                    node.Checked = !string.IsNullOrEmpty(CheckStateColumnName)
                                   && row.Table.Columns.Contains(CheckStateColumnName)
                                   && row[CheckStateColumnName] != DBNull.Value;
                }
            }
            finally
            {
                treeViewCtrl.EndUpdate();
                _loading = false;
            }
        }

        private TreeNode GetNode(Dictionary<string, TreeNode> nodes, string path)
        {
            TreeNode node;
            if (nodes.TryGetValue(path, out node))
            {
                return node;
            }

            int separator = path.LastIndexOf('\\');
            TreeNodeCollection parentNodes = separator > 0
                                                 ? GetNode(nodes, path.Substring(0, separator)).Nodes
                                                 : treeViewCtrl.Nodes;
            node = parentNodes.Add(path, separator > 0 ? path.Substring(separator + 1) : path);
            nodes.Add(path, node);
            return node;
        }
    }
}
