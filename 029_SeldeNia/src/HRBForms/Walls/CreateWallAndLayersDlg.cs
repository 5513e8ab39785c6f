using System;
using System.Drawing;
using System.Windows.Forms;
using BeaverDll.Common;
using SeldeNia.CommonHRB;
using SeldeNia.HrbWalls;

namespace SeldeNia.HRBForms.Walls
{
    /// <summary>
    /// Edits a wall definition: its name, outer or inner wall, its group and its layers (a list of
    /// the layers, the values of the chosen one in a property grid). On OK the wall handed in is
    /// changed and, unless the caller applies it to walls itself, stored in the wall definitions.
    /// </summary>
    public class CreateWallAndLayersDlg : HrbBaseForm
    {
        /// <summary>
        /// The edited wall definition
        /// </summary>
        public HRBWall mWall;

        private string mGroup = "Standard";
        private bool mSaveToXml = true;

        private TextBox mTbName = new TextBox();
        private CheckBox mChkOutside = new CheckBox();
        private TextBox mTbGroup = new TextBox();
        private ListBox mLbLayers = new ListBox();
        private PropertyGrid mPgLayer = new PropertyGrid();
        private Button mBtnAdd = new Button();
        private Button mBtnRemove = new Button();

        /// <summary>
        /// A new wall definition with one standard layer
        /// </summary>
        public CreateWallAndLayersDlg(Plugin plugin, bool isNew, bool isCalledFromNemetschek)
            : this(plugin, new HRBWall("Wand"), "Standard", isCalledFromNemetschek)
        {
            if (mWall.myLayers.Count < 1) mWall.myLayers.Add(new LayerParamObject());
            FillLayers();
        }

        /// <summary>
        /// Changes the definition of walls: the caller applies the changed wall, nothing is stored
        /// </summary>
        public CreateWallAndLayersDlg(Plugin plugin, ref HRBWall wall, bool isCalledFromNemetschek)
            : this(plugin, wall, "Standard", isCalledFromNemetschek)
        {
            mSaveToXml = false;
        }

        /// <summary>
        /// A stored wall definition of a group
        /// </summary>
        public CreateWallAndLayersDlg(Plugin plugin, HRBWall wall, string group, bool isCalledFromNemetschek)
            : base(isCalledFromNemetschek, plugin)
        {
            mWall = wall ?? new HRBWall("Wand");
            if (!string.IsNullOrEmpty(group)) mGroup = group;
            if (plugin == null) return;
            InitControls();
        }

        /// <summary>
        /// The definition of an existing wall, to be stored
        /// </summary>
        public CreateWallAndLayersDlg(Plugin plugin, HRBWall wall, bool toStore, bool isCalledFromNemetschek)
            : this(plugin, wall, wall == null || plugin == null ? "" : plugin.HRBDefaultVals.LoadXmlGroup(wall.WallName, wall.mbOutSide), isCalledFromNemetschek)
        {
            mSaveToXml = toStore;
        }

        private void InitControls()
        {
            Label lblName = new Label { Text = mPlugInHRB.GetStringFromResMan("WallName") };
            lblName.SetBounds(12, 15, 100, 21);
            mTbName.SetBounds(120, 12, 200, 21);
            mTbName.Text = mWall.WallName;
            mChkOutside.Text = mPlugInHRB.GetStringFromResMan("OuterWall");
            mChkOutside.Checked = mWall.mbOutSide;
            mChkOutside.SetBounds(330, 12, 150, 21);
            Label lblGroup = new Label { Text = "Gruppe" };
            lblGroup.SetBounds(12, 43, 100, 21);
            mTbGroup.SetBounds(120, 40, 200, 21);
            mTbGroup.Text = mGroup;
            mLbLayers.SetBounds(12, 70, 200, 280);
            mLbLayers.SelectedIndexChanged += (s, e) =>
                mPgLayer.SelectedObject = mLbLayers.SelectedIndex < 0 ? null : mWall.myLayers[mLbLayers.SelectedIndex];
            mPgLayer.SetBounds(220, 70, 300, 310);
            mPgLayer.PropertyValueChanged += (s, e) => FillLayers();
            mBtnAdd.Text = "+";
            mBtnAdd.SetBounds(12, 356, 40, 24);
            mBtnAdd.Click += (s, e) =>
            {
                mWall.myLayers.Add(new LayerParamObject());
                FillLayers();
                mLbLayers.SelectedIndex = mWall.myLayers.Count - 1;
            };
            mBtnRemove.Text = "-";
            mBtnRemove.SetBounds(58, 356, 40, 24);
            mBtnRemove.Click += (s, e) =>
            {
                if (mLbLayers.SelectedIndex < 0) return;
                mWall.myLayers.Remove(mLbLayers.SelectedIndex);
                FillLayers();
            };
            Controls.AddRange(new Control[] { lblName, mTbName, mChkOutside, lblGroup, mTbGroup, mLbLayers, mPgLayer, mBtnAdd, mBtnRemove });
            ClientSize = new Size(532, 440);
            FillLayers();
        }

        private void FillLayers()
        {
            int sel = mLbLayers.SelectedIndex;
            mLbLayers.Items.Clear();
            for (int i = 0; i < mWall.myLayers.Count; i++)
                mLbLayers.Items.Add((i + 1) + " " + mWall.myLayers[i].LayerName + " (" + mWall.myLayers[i].LayerTyp + ")");
            if (sel >= 0 && sel < mLbLayers.Items.Count) mLbLayers.SelectedIndex = sel;
        }

        protected override bool EndOK()
        {
            if (mTbName.Text.Trim().Length < 1 || mWall.myLayers.Count < 1)
            {
                DevComponents.DotNetBar.MessageBoxEx.Show(mPlugInHRB.GetStringFromResMan("NoLayers"));
                return false;
            }
            mWall.WallName = mTbName.Text.Trim();
            mWall.mbOutSide = mChkOutside.Checked;
            for (int i = 0; i < mWall.myLayers.Count; i++)
                mWall.myLayers[i].LayerNum = i + 1;
            if (mSaveToXml)
                return mPlugInHRB.HRBDefaultVals.SaveWallDefinitionsXml(mWall, mTbGroup.Text.Trim(), false);
            return true;
        }
    }
}
