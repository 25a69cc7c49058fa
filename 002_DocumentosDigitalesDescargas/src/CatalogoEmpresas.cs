using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LibUtilidades.ObjectsData;
using MadMilkman.Ini;

namespace DocumentosDigitalesDescargas
{
    public partial class CatalogoEmpresas : Form
    {
        private DataEmpresas[] listaEmp;
        private DataEmpresas empSel;

        public CatalogoEmpresas()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ListaEmp must be assigned before calling this. Selectable companies are grouped under
        /// their GrupoEmpresa. Other companies get a top-level node keyed by their own
        /// NombreEmpresa.
        /// </summary>
        public void renderizaLista()
        {

            Dictionary<string, List<TreeNode>> nodosPorGrupo = new Dictionary<string, List<TreeNode>>();
            string nodeKeyToAdd = "";
            for (int i = 0; i < listaEmp.Length; i++)
            {
                DataEmpresas actual = listaEmp[i];
                List<TreeNode> tnList;

                if (actual.Selectable)
                    nodeKeyToAdd = actual.GrupoEmpresa;
                else
                    nodeKeyToAdd = actual.NombreEmpresa;

                // Companies that share a key share one list, so each group yields a single
                // top-level node. A company that opens its group's list is its first child; a
                // group header opens it empty.
                if (nodosPorGrupo.TryGetValue(nodeKeyToAdd, out tnList))
                {
                    tnList.Add(new TreeNode(actual.NombreEmpresa));
                }
                else
                {
                    nodosPorGrupo.Add(nodeKeyToAdd,new List<TreeNode>());
                    if (actual.Selectable)
                        nodosPorGrupo[nodeKeyToAdd].Add(new TreeNode(actual.NombreEmpresa));
                }

            }

            foreach (KeyValuePair<string, List<TreeNode>> parent in nodosPorGrupo)
            {
                List<TreeNode> childs = parent.Value;
                // Each parent node is built with its children already attached, so the tree is
                // filled in one pass.
                TreeNode tn = new TreeNode(parent.Key, childs.ToArray());
                treeView1.Nodes.Add(tn);
            }
        }

        public DataEmpresas[] ListaEmp
        {
            get { return listaEmp; }
            set { listaEmp = value; }
        }

        public DataEmpresas EmpSel
        {
            get { return empSel; }
            set { empSel = value; }
        }

        /// <summary>
        /// Shows the chosen node's text and sets EmpSel to the selectable company of that name; a
        /// group header chooses nothing.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode selectedNode = treeView1.SelectedNode;
            empSel = listaEmp.FirstOrDefault(emp => emp.Selectable && emp.NombreEmpresa == selectedNode.Text);
            MessageBox.Show(String.Format("Ha seleccionado: {0}", selectedNode.Text));
        }
    }
}
