using System;
using System.Windows.Forms;
using BeaverDll.Common;

namespace BeaverMaterialSelect
{
    /// <summary>
    /// Tree of the material groups and their materials from deu_material.xml. Group nodes carry
    /// their DataSetMatGrp, material nodes their DataSetMat as Tag.
    /// </summary>
    public class BeaverMaterialTree : TreeView
    {
        public IniAwsFiles theMat = new IniAwsFiles();
        /// <summary>
        /// Group numbers to show; null shows all groups.
        /// </summary>
        public intCollection mGrpFilter;
        public bool mLoadOk;
        private bool mRootExpand;

        public bool showOnlyMatGroups { get; set; }

        public bool rootExpand
        {
            get { return mRootExpand; }
            set
            {
                mRootExpand = value;
                foreach (TreeNode node in Nodes)
                {
                    if (value) node.Expand(); else node.Collapse();
                }
            }
        }

        /// <summary>
        /// Loads the material file and builds one node per group, with its materials below.
        /// </summary>
        public bool CreateMaterialItems()
        {
            Nodes.Clear();
            mLoadOk = theMat.LoadMaterial();
            if (!mLoadOk) return false;

            for (int j = 0; j < theMat.mMatGroup.Count; j++)
            {
                DataSetMatGrp grp = theMat.mMatGroup[j];
                if (grp.msName.Length <= 0) continue;
                if (mGrpFilter != null && mGrpFilter.IndexOf(grp.miNr) < 0) continue;

                TreeNode grpNode = Nodes.Add(grp.msName);
                grpNode.Tag = grp;
                if (showOnlyMatGroups) continue;

                for (int k = 0; k < theMat.mMaterial.Count; k++)
                {
                    DataSetMat mat = theMat.mMaterial[k];
                    if (mat.miGruppe != grp.miNr || mat.MaterialLang.Length <= 0) continue;
                    grpNode.Nodes.Add(mat.MaterialLang).Tag = mat;
                }
            }
            return true;
        }

        /// <summary>
        /// True when a material is selected, or a group when only groups are shown.
        /// </summary>
        public bool isValid
        {
            get
            {
                if (SelectedNode == null) return false;
                return showOnlyMatGroups ? SelectedNode.Tag is DataSetMatGrp : SelectedNode.Tag is DataSetMat;
            }
        }

        public string selectedMatGroup
        {
            get
            {
                TreeNode node = SelectedNode;
                if (node != null && node.Tag is DataSetMat) node = node.Parent;
                return node != null ? node.Text : "";
            }
            set
            {
                foreach (TreeNode node in Nodes)
                {
                    if (node.Text == value) SelectedNode = node;
                }
            }
        }

        public string selectedMatName
        {
            get
            {
                DataSetMat mat = SelectedNode != null ? SelectedNode.Tag as DataSetMat : null;
                return mat != null ? mat.MaterialKurz : "";
            }
            set { SelectMaterial(value); }
        }

        public string selectedMatName2
        {
            get
            {
                DataSetMat mat = SelectedNode != null ? SelectedNode.Tag as DataSetMat : null;
                return mat != null ? mat.msName2 : "";
            }
            set { SelectMaterial(value); }
        }

        /// <summary>
        /// Selects the first material whose short or long name matches, ignoring case.
        /// </summary>
        private void SelectMaterial(string name)
        {
            if (string.IsNullOrEmpty(name)) return;
            foreach (TreeNode grpNode in Nodes)
            {
                foreach (TreeNode node in grpNode.Nodes)
                {
                    DataSetMat mat = node.Tag as DataSetMat;
                    if (string.Compare(mat.msName, name, true) == 0 || string.Compare(mat.msName2, name, true) == 0)
                    {
                        SelectedNode = node;
                        return;
                    }
                }
            }
        }
    }
}
