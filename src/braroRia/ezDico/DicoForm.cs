/*
 * Shows a set of entry descriptions as a tree grouped by device and peripheral, lets the user
 * check entries, and displays the selected entry's fields. LoadTreeView builds two fixed roots
 * with Msp and Stm sub-nodes and files each EntryDesc under one of them, keeping the entry in the
 * node's Tag. getCheckedDicoDesc and setCheckedDicoDesc walk the tree recursively to read or apply
 * the leaf check states. The checked set is captured when the form is shown and compared with the
 * final set on close, which sets change.
 */
using System;
using System.Windows.Forms;
using braroRia.norbeLor;

namespace braroRia.ezDico
{
    public partial class DicoForm : Form
    {
        /// <summary>
        /// Checked set captured in DicoForm_Shown and compared against in DicoForm_FormClosed.
        /// </summary>
        DicoDesc DicoOnShow;
        /// <summary>
        /// After closing, true when the checked set differs from the one captured at Shown.
        /// </summary>
        public bool change;

        public DicoForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// check turns on the tree's check boxes. edit enables the detail fields; when edit is
        /// false they stay disabled and only display.
        /// </summary>
        public DicoForm(DicoDesc dicoDesc, bool check = false, bool edit = false)
        {
            InitializeComponent();
            LoadTreeView(dicoDesc);
            this.TreeView_Dico.CheckBoxes = check;

            this.Text_Name.Enabled = edit;
            this.Text_Description.Enabled = edit;
            this.Text_Periph.Enabled = edit;
            this.Text_Index.Enabled = edit;
            this.Text_ssIndex.Enabled = edit;
            this.Text_Taille.Enabled = edit;
            this.Text_Type.Enabled = edit;
            this.Text_Unit.Enabled = edit;
            this.Text_RangeMax.Enabled = edit;
            this.Text_RangeMin.Enabled = edit;
            this.cb_Read.Enabled = edit;
            this.cb_Write.Enabled = edit;
            
        }

        /// <summary>
        /// Wraps the configuration's descriptions in a DicoDesc so the same tree can show them. The
        /// check boxes and the field states keep the designer defaults.
        /// </summary>
        public DicoForm(DicoConf dicoConf)
        {
            InitializeComponent();
            DicoDesc dicoDesc = new DicoDesc();
            foreach (EntryConf ec in dicoConf._entries)
                dicoDesc.entries.Add(ec.eDesc);
            LoadTreeView(dicoDesc);
        }

        private void LoadTreeView(DicoDesc dico)
        {
            // BeginUpdate and EndUpdate bracket the rebuild so the tree does not redraw for every
            // node added.
            this.TreeView_Dico.BeginUpdate();
            this.TreeView_Dico.Nodes.Clear();            

            TreeNode root_ezBox = new TreeNode("ezBox");
            TreeNode root_ezBox_Msp = new TreeNode("Msp");
            root_ezBox.Nodes.Add(root_ezBox_Msp);
            
            TreeNode root_ezW = new TreeNode("ezW");
            TreeNode root_ezW_Msp = new TreeNode("Msp");
            TreeNode root_ezW_Stm = new TreeNode("Stm");
            root_ezW.Nodes.Add(root_ezW_Msp);
            root_ezW.Nodes.Add(root_ezW_Stm);

            TreeNode entryNode;
            foreach (EntryDesc ed in dico.entries)
            {
                entryNode = null;
                // An entry whose peripheral is not one of these three cases gets no node and does
                // not appear. For example, e_RoueSTM lands under ezW > Stm.
                switch (ed._idxPeriph)
                {
                    case ezDicoPeriph.e_CmdMSP:
                        entryNode = root_ezBox_Msp.Nodes.Add(ed._name);
                        break;
                    
                    case ezDicoPeriph.e_RoueMSP:
                        entryNode = root_ezW_Msp.Nodes.Add(ed._name);
                        break;
                    
                    case ezDicoPeriph.e_RoueSTM:
                        entryNode = root_ezW_Stm.Nodes.Add(ed._name);
                        break;
                }
                if (entryNode != null)
                    entryNode.Tag = ed;
            }
            this.TreeView_Dico.Nodes.Add(root_ezBox);
            this.TreeView_Dico.Nodes.Add(root_ezW);

            this.TreeView_Dico.EndUpdate();
        }

        /// <summary>
        /// Recurses with a single result object. dicoPrev, when given, is appended to. Only
        /// childless nodes are tested, so a checked group node adds nothing itself.
        /// </summary>
        public DicoDesc getCheckedDicoDesc(DicoDesc dicoPrev = null, TreeNode root = null)
        {
            DicoDesc res;
            if (dicoPrev == null) 
                res = new DicoDesc();
            else
                res = dicoPrev;

            TreeNodeCollection nodes;
            if (root == null)
                nodes = this.TreeView_Dico.Nodes;
            else
                nodes = root.Nodes;

            foreach (TreeNode node in nodes)
            {
                // A Msp or Stm node with no entries has no children and is treated as a leaf. Its
                // Tag is null, so it adds nothing.
                if (node.Nodes.Count != 0)
                {
                    res = getCheckedDicoDesc(res, node);
                }
                else
                {
                    if (node.Checked)
                    {
                        if (node.Tag != null)
                        {
                            if (node.Tag.GetType() == typeof(EntryDesc))
                            {
                                res.entries.Add((EntryDesc)node.Tag);
                            }
                        }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Unchecks every leaf, then rechecks those whose peripheral, index and sub-index key is
        /// found in dicoCheck. Matching is by key, not by object. Group nodes keep their state, and
        /// the returned DicoDesc only carries through the recursion without gaining entries.
        /// </summary>
        public DicoDesc setCheckedDicoDesc(DicoDesc dicoCheck, DicoDesc dicoPrev = null, TreeNode root = null)
        {
            DicoDesc res;
            if (dicoPrev == null)
                res = new DicoDesc();
            else
                res = dicoPrev;

            TreeNodeCollection nodes;
            if (root == null)
                nodes = this.TreeView_Dico.Nodes;
            else
                nodes = root.Nodes;

            foreach (TreeNode node in nodes)
            {
                if (node.Nodes.Count != 0)
                {
                    res = setCheckedDicoDesc(dicoCheck, res, node);
                }
                else
                {
                    node.Checked = false;
                    if (node.Tag != null)
                    {
                        EntryDesc ed = (EntryDesc)node.Tag;
                        if (dicoCheck.getEntryDesc(ed._idxPeriph, ed._idx, ed._ssIdx) != null)
                        {
                            // Setting Checked from code raises AfterCheck with
                            // TreeViewAction.Unknown, so it does not cascade.
                            node.Checked = true;
                        }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Fields are filled only for nodes that hold an EntryDesc. Selecting a group node leaves
        /// the previous values on screen.
        /// </summary>
        private void TreeView_Dico_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode node = this.TreeView_Dico.SelectedNode;
            if (node != null)
            {
                if (node.Tag != null)
                {
                    if (node.Tag.GetType() == typeof(EntryDesc))
                    {
                        this.majEntryInfo((EntryDesc)node.Tag);
                    }
                }
            }
        }

        private void majEntryInfo(EntryDesc ed)
        {
            this.Text_Name.Text = ed._name;
            this.Text_Description.Text = ed.Desc;
            this.Text_Periph.Text = ed._idxPeriph.ToString();
            this.Text_Index.Text = ed._idx.ToString();
            this.Text_ssIndex.Text = ed._ssIdx.ToString();
            this.Text_Taille.Text = ed._length.ToString();
            // Arrays show their size. For example, a _type printing as t_u16 with _tabSize 4 is
            // shown as t_u16[4].
            if (ed._tabSize == 1)
               this.Text_Type.Text = ed._type.ToString();
            else
                this.Text_Type.Text = ed._type.ToString() + "[" + ed._tabSize.ToString() + "]";
            this.Text_Unit.Text = ed._unit.ToString();
        }

        private void bp_OK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void TreeView_Dico_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Only user clicks cascade to children. CheckAllChildNodes sets Checked from code,
            // which raises this event again with Unknown, and this guard stops those nested events
            // from cascading a second time.
            if (e.Action != TreeViewAction.Unknown)
            {
                if (e.Node.Nodes.Count > 0)
                {
                    /* Calls the CheckAllChildsNodes method, passing in the current 
                    Checked value */
                    this.CheckAllChildNodes(e.Node, e.Node.Checked);
                }
            }
        }

        private void CheckAllChildNodes(TreeNode treeNode, bool nodeChecked)
        {
            foreach (TreeNode node in treeNode.Nodes)
            {
                node.Checked = nodeChecked;
                if (node.Nodes.Count > 0)
                {
                    // If the current node has child nodes, call the CheckAllChildsNodes method recursively.
                    this.CheckAllChildNodes(node, nodeChecked);
                }
            }
        }

        /// <summary>
        /// Taken at Shown rather than in the constructor, so any states a caller set with
        /// setCheckedDicoDesc before showing count as the starting point.
        /// </summary>
        private void DicoForm_Shown(object sender, EventArgs e) 
        {
            this.DicoOnShow = this.getCheckedDicoDesc();
            this.change = false;     
        }

        private void DicoForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Compare is given the final checked set. When it returns false, change is set to
            // true.
            if (!this.DicoOnShow.Compare((getCheckedDicoDesc())))
            {
                this.change = true;
            }
            else
            {
                this.change = false;
            }
        }
    }
}
