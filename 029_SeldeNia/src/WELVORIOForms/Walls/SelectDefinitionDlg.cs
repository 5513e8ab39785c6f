using System;
using System.Windows.Forms;
using BeaverDll.Common;
using SeldeNia.HRBDefaults;
using SeldeNia.HrbWalls;

namespace SeldeNia.HRBForms.Walls
{
    /// <summary>
    /// Choice of a stored wall definition. The list shows each name with its side (outer or inner
    /// wall); the caller loads the wall with SelectedWallName and SelectedWallType.
    /// </summary>
    public class SelectDefinitionDlg : HrbBaseForm
    {
        /// <summary>
        /// Wall already loaded by the dialog; null when the caller has to load it
        /// </summary>
        public HRBWall mWall = null;
        private bool mIsImpExp = false;
        private stringCollection mSides = null;
        private ListBox listWalls;

        public SelectDefinitionDlg(Plugin parent, bool isCalledFromNemetschek, bool isImpExp, bool withStandardButtons)
            : base(isCalledFromNemetschek, parent)
        {
            InitializeComponent();
            mIsImpExp = isImpExp;
            buttonFromStandardVisible = false;
            buttonStandardVisible = false;
            try
            {
                mSides = new stringCollection();
                stringCollection names = mPlugInHRB.HRBDefaultVals.AllXmlWallNamesAndTypes(ref mSides);
                for (int i = 0; names != null && i < names.Count; i++)
                {
                    string side = i < mSides.Count ? DefaultHRBValues.WallOutSide_InSideToString(mSides[i], mPlugInHRB) : "";
                    listWalls.Items.Add(names[i] + " (" + side + ")");
                }
                mNames = names;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private stringCollection mNames = null;

        /// <summary>
        /// Name of the chosen wall definition; empty when none is chosen
        /// </summary>
        public string SelectedWallName
        {
            get
            {
                if (mNames == null || listWalls.SelectedIndex < 0 || listWalls.SelectedIndex >= mNames.Count) return "";
                return mNames[listWalls.SelectedIndex];
            }
        }

        /// <summary>
        /// true for an outer wall
        /// </summary>
        public bool SelectedWallType
        {
            get
            {
                if (mSides == null || listWalls.SelectedIndex < 0 || listWalls.SelectedIndex >= mSides.Count) return false;
                return DefaultHRBValues.BoolFromString(mSides[listWalls.SelectedIndex]);
            }
        }

        private void InitializeComponent()
        {
            this.listWalls = new ListBox();
            this.SuspendLayout();
            // 
            // listWalls
            // 
            this.listWalls.Dock = DockStyle.Fill;
            this.listWalls.Name = "listWalls";
            // 
            // SelectDefinitionDlg
            // 
            this.ClientSize = new System.Drawing.Size(300, 360);
            this.Controls.Add(this.listWalls);
            this.Name = "SelectDefinitionDlg";
            this.ResumeLayout(false);
        }
    }
}
