/*
 * Lets the user pick which timbers stay in the 3D view's box collection, in one of two modes. With
 * a solid (mQuader), the list groups boxes by filter number or by tree name, and a checkbox
 * re-tests which boxes collide with the solid. Without one, each active model object is cloned
 * into the box collection, and the clones are grouped under a key built from the ticked attribute
 * checkboxes. Ticking a list item switches the box type of its boxes between the dialog's own type
 * and FromStandard. EndOK then drops inactive boxes and the boxes of unticked items. Every tree
 * read first moves the project tree's current node with NODE_SetAsCurrent, because later calls
 * read from that shared cursor.
 */
using System;
using System.Collections.Generic;
using BeaverDll.View3D.XModel;
using MCppLink;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Beaver.Tree;
using DevComponents.DotNetBar.Controls;
using BeaverDll;
using BeaverDll.Common;

// @cond Doxygen_Suppress

namespace Beaver.Forms.Edit
{
    /// <summary>
    /// Dialog whose list items stand for groups of boxes in mMdiParent.D3DModelCache.boxCollection;
    /// the item's Tag holds either an int filter number or a List&lt;int&gt; of tree IDs, depending
    /// on which Init method built the list.
    /// </summary>
    internal class SelectSelectedTimbersDlg : BeaverBaseForm
    {
        /// <summary>
        /// Distinct filter numbers already listed by InitListViewNumber, used so each number gets
        /// only one list item.
        /// </summary>
        List<int> mPickFilter;
        /// <summary>
        /// Distinct group keys already listed by InitListViewName or InitListViewMaterial; an
        /// item's Text equals its key, and later lookups find items by that text.
        /// </summary>
        List<string> mFilterNames;
        
        private ListViewEx lvTimbers;
        private ColumnHeader columnHeader1;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbCompleteInside;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbName;
        private DevComponents.DotNetBar.Controls.GroupPanel gpFilter;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbDimension;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbTimberType;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbTimberName;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbMaterial;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbLayer;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbBuildingSection;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbStorey;
        /// <summary>
        /// Solid the boxes are tested against; null selects the attribute-filter mode in Load and
        /// the text-based branch in MergeListViewStateWithBoxes.
        /// </summary>
        private MBaseObj mQuader;
        private IContainer components;

        internal SelectSelectedTimbersDlg()
        {
            this.InitializeComponent();
        }

     
        /// <summary>
        /// Solid mode: the standard buttons are hidden, and the quader drives collision tests and
        /// the number or name grouping.
        /// </summary>
        internal SelectSelectedTimbersDlg(MDIParent parent, MBaseObj quader)
          : base(parent)
        {
            this.InitializeComponent();
            this.buttonStandardVisible = false;
            this.buttonFromStandardVisible = false;
            this.mQuader = quader;
        }

        /// <summary>
        /// Filter mode: with no solid, the complete-inside and name checkboxes have nothing to act
        /// on, so they are hidden.
        /// </summary>
        internal SelectSelectedTimbersDlg(MDIParent parent)
          : base(parent)
        {
            this.InitializeComponent();
            this.buttonStandardVisible = false;
            this.buttonFromStandardVisible = false;
            this.chbCompleteInside.Visible = this.chbName.Visible = false;
            this.mQuader = null;
        }
        /// <summary>
        /// Builds one ticked item per distinct filter number in the box collection, labelled with
        /// the tree name of the first box that has that number and tagged with the number as an
        /// int.
        /// </summary>
        void InitListViewNumber()
        {
            try
            {
                if (mMdiParent == null) return;
                mPickFilter = new List<int>();
                MObjCollection objCollection = mMdiParent.D3DModelCache.boxCollection;
                for (int i = 0; i < objCollection.Count; i++)
                {
                    if (!mPickFilter.Contains(objCollection[i].mFilterNumber))
                    {
                        mPickFilter.Add(objCollection[i].mFilterNumber);
                        // NODE_GetName reads the current node, so the box's tree node must be made
                        // current first.
                        ProjectTree().NODE_SetAsCurrent(objCollection[i].mTreeID);
                        ListViewItem lvi = new ListViewItem(ProjectTree().NODE_GetName());
                        lvi.Tag = objCollection[i].mFilterNumber;
                        lvi.Checked = true;
                        lvTimbers.Items.Add(lvi);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Builds one ticked item per distinct tree name, tagged with the list of tree IDs of every
        /// box sharing that name. For example, three boxes named "Beam" give one item whose Tag
        /// holds three IDs.
        /// </summary>
        void InitListViewName()
        {
            try
            {
                if (mMdiParent == null) return;
                mFilterNames = new List<string>();
                MObjCollection objCollection = mMdiParent.D3DModelCache.boxCollection;
                for (int i = 0; i < objCollection.Count; i++)
                {
                    ProjectTree().NODE_SetAsCurrent(objCollection[i].mTreeID);
                    string name = ProjectTree().NODE_GetName();
                    if (!mFilterNames.Contains(name))
                    {
                        mFilterNames.Add(name);
                        ListViewItem lvi = new ListViewItem(name);
                        List<int> mTreeIDs = new List<int>();
                        mTreeIDs.Add(objCollection[i].mTreeID);
                        lvi.Tag = mTreeIDs;
                        lvi.Checked = true;
                        lvTimbers.Items.Add(lvi);
                    }
                    else
                    {
                        // Adds the ID to every item whose text matches the name; mFilterNames
                        // keeps names unique, so in practice that is the one item created earlier.
                        foreach (ListViewItem item in lvTimbers.Items)
                        {
                            if (item.Text == name)
                            {
                                List<int> mTreeIDs = item.Tag as List<int>;
                                mTreeIDs.Add(objCollection[i].mTreeID);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Rebuilds the list from scratch. For each object active in view, it builds a key by
        /// joining the ticked attributes with ";" in a fixed order: material, timber name,
        /// dimension, machine number, storey (then section), layer. A copy of each keyed object is
        /// added to the box collection, and objects with equal keys share one unticked item.
        /// </summary>
        void InitListViewMaterial()
        {
            try
            {
                if (mMdiParent == null) return;
                mFilterNames = new List<string>();
                mMdiParent.view.ClearBoxes();

                foreach (ListViewItem item in lvTimbers.Items)
                {
                    item.Remove();
                }

                // Tree IDs of the ATBauPart bough; the children of its first entry are the layer
                // definitions searched further down, and anz is their count (-1 if none is found).
                longArrayW bougThis = ProjectTree().BOUGH_GetTreeIDArray(0, (int)eTreeType.ATBauPart, (int)eTreeType.ATBauPart);
                int anz = -1;
                if (bougThis != null && bougThis.Count > 0)
                {
                    if (ProjectTree().NODE_SetAsCurrent(bougThis.ItemVal(0)))
                    {
                        anz = ProjectTree().NODE_ClientGetCnt();
                    }
                }

                foreach (MBaseObj obj in mMdiParent.D3DModelCache.objCollection)
                {
                    if (!obj.mIsActiveToView) continue;
                    string matName = "";
                    if (chbMaterial.Checked)
                    {
                        string xName = "Material";
                        // A range of filter numbers, minus one excluded value, stores its material
                        // under a different attribute key.
                        if (obj.filterNumber > 40000 && obj.mFilterNumber < 40009 && obj.mFilterNumber != 40007) xName = "BauteilMat";
                        ProjectTree().NODE_SetAsCurrent(obj.mTreeID);
                        AttributeW att = ProjectTree().NODE_AttribGet(xName);
                        if (att != null)
                        {
                            matName = att.cVal;
                        }
                    }
                    // Runs whether or not material is ticked, so the key then starts with the text
                    // stored under "NULL", and later parts are appended after a ";".
                    if (matName.Length == 0) matName = mMdiParent.StrMan.FindStringByKey("NULL");
                    if (chbTimberName.Checked)
                    {
                        ProjectTree().NODE_SetAsCurrent(obj.mTreeID);
                        if (matName.Length == 0) matName = ProjectTree().NODE_GetName();
                        else matName += ";" + ProjectTree().NODE_GetName();
                    }
                    if (chbDimension.Checked)
                    {  
                        ProjectTree().NODE_SetAsCurrent(obj.mTreeID);
                        ParameterW attB = ProjectTree().NODE_ParameterGet("WY");
                        ParameterW attH = ProjectTree().NODE_ParameterGet("HZ");
                        string dims = "";
                        // A node with a plate polygon gives only its HZ value; other nodes give
                        // "WY/HZ", e.g. "100/200". If the needed parameters are missing, an empty
                        // part is still appended after a ";".
                        if (ProjectTree().PLATE_GetPolygon(-1) != null && attH != null)
                        {
                            dims = attH.cVal;
                        }
                        else if (attB != null && attH != null)
                        {
                            dims = attB.cVal + "/" + attH.cVal;
                        }
                        if (matName.Length == 0) matName = dims;
                        else matName += ";" + dims;
                    }
                    if (chbTimberType.Checked)
                    {
                        ProjectTree().NODE_SetAsCurrent(obj.mTreeID);
                        if (matName.Length == 0) matName = ProjectTree().NODE_GetMachineNumber().ToString();
                        else matName += ";" + ProjectTree().NODE_GetMachineNumber().ToString();
                    }
                    if (cbStorey.Checked)
                    {
                        // The storey is the nearest ATBauStory ancestor. The building section is
                        // appended only inside this branch, so it needs storey ticked;
                        // cbStorey_CheckedChanged enables cbBuildingSection to match.
                        int plot = ProjectTree().NODE_FindParent(obj.mTreeID, (int)eTreeType.ATBauStory);
                        ProjectTree().NODE_SetAsCurrent(plot);
                        if (matName.Length == 0) matName = ProjectTree().NODE_GetName();
                        else matName += ";" + ProjectTree().NODE_GetName();
                        if (cbBuildingSection.Checked)
                        {
                            int section = ProjectTree().NODE_FindParent(obj.mTreeID, (int)eTreeType.ATBauSection);
                            ProjectTree().NODE_SetAsCurrent(section);
                            matName += ";" + ProjectTree().NODE_GetName();
                        }
                    }
                    if (cbLayer.Checked)
                    {
                        // A negative layer number means no layer and yields the "Kein-Layer" text.
                        // Otherwise the layer children are scanned for one whose "Nr" attribute
                        // equals the number, and that child's name is appended.
                        int layer = ProjectTree().NODE_GetLayerNumber(obj.mTreeID);
                        if (layer >= 0)
                        {
                            if (bougThis != null && bougThis.Count > 0)
                            {
                                if (ProjectTree().NODE_SetAsCurrent(bougThis.ItemVal(0)))
                                {
                                    for (int i = 0; i < anz; i++)
                                    {
                                        // The bough node is made current again on each pass
                                        // because NODE_SetAsCurrent(atID) below moves the cursor
                                        // to the child, and NODE_ClientGetID reads from the
                                        // current node.
                                        ProjectTree().NODE_SetAsCurrent(bougThis.ItemVal(0));
                                        int atID = ProjectTree().NODE_ClientGetID(i);
                                        if (ProjectTree().NODE_SetAsCurrent(atID))
                                        {
                                            AttributeW att = ProjectTree().NODE_AttribGet("Nr");

                                            if (att != null)
                                            {
                                                // Convert.ToInt32 throws on a non-numeric "Nr"; the
                                                // outer catch then logs the error and ends the whole
                                                // rebuild, including the final sort.
                                                if (System.Convert.ToInt32(att.cVal) == layer)
                                                {
                                                    if (matName.Length == 0) matName = ProjectTree().NODE_GetName();
                                                    else matName += ";" + ProjectTree().NODE_GetName();
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (matName.Length == 0) matName = mMdiParent.StrMan.FindStringByKey("Kein-Layer");
                            else matName += ";" + mMdiParent.StrMan.FindStringByKey("Kein-Layer");
                        }
                    }
                    if (matName.Length != 0)
                    {
                        // The copy, not the model object, goes into the box collection, tagged
                        // with this dialog's box type so GetBoxCollectionCount and the visibility
                        // toggles recognise it.
                        MBaseObj newObj = obj.Clone();
                        newObj.mBoxTyp = eBoxTypes.SelectSelectedTimbersDlg;
                        mMdiParent.D3DModelCache.boxCollection.Add(newObj);
                        if (!mFilterNames.Contains(matName))
                        {
                            mFilterNames.Add(matName);
                            ListViewItem lvi = new ListViewItem(matName);
                            List<int> mTreeIDs = new List<int>();
                            mTreeIDs.Add(obj.mTreeID);
                            lvi.Tag = mTreeIDs;
                            // Items in this mode start unticked; a key's item holds the tree IDs
                            // of all objects that produced that key.
                            lvi.Checked = false;
                            lvTimbers.Items.Add(lvi);
                        }
                        else
                        {
                            foreach (ListViewItem item in lvTimbers.Items)
                            {
                                if (item.Text == matName)
                                {
                                    List<int> mTreeIDs = item.Tag as List<int>;
                                    mTreeIDs.Add(obj.mTreeID);
                                }
                            }
                        }
                    }
                }
                // lvTimbers is set to ascending sorting, so this orders items by key text.
                lvTimbers.Sort();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Applies the list state to the boxes. With toRemove false, each item's boxes become the
        /// dialog type if ticked or FromStandard if not. With toRemove true, ticked items are
        /// skipped and the boxes of unticked items are deleted. It then refreshes the view and
        /// shows the selected count in the status bar.
        /// </summary>
        void MergeListViewStateWithBoxes(bool toRemove)
        {
            try
            {
                foreach (ListViewItem item in lvTimbers.Items)
                {
                    if (item.Checked && toRemove)
                    {
                        continue;
                    }
                    // Only lists built by InitListViewNumber have int tags, and that happens only
                    // while chbName is ticked in solid mode; every other list has List<int> tags
                    // and is matched by item text.
                    if (chbName.Checked && mQuader != null)
                    {
                        if (toRemove)
                        {
                            // Casting the Tag to int here relies on the list having been built by
                            // InitListViewNumber.
                            RemoveBoxObjFromList((int)item.Tag);
                        }
                        else
                        {
                            SetVisibleBoxObjFromList((int)item.Tag, item.Checked);
                        }
                    }
                    else
                    {
                        if (toRemove)
                        {
                            RemoveBoxObjFromList(item.Text);
                        }
                        else
                        {
                            SetVisibleBoxObjFromList(item.Text, item.Checked);
                        }
                    }
                }
                mMdiParent.view.RefreshBoxes();
                mMdiParent.SetStatusBarText_Function(mMdiParent.StrMan.FindStringByKey("BauT-Ausw") + "  -  " + mMdiParent.StrMan.FindStringByKey("CountSelElem") + " " + GetBoxCollectionCount().ToString());
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Counts boxes that are both active in view and of the dialog's box type, i.e. those
        /// currently shown as selected.
        /// </summary>
        int GetBoxCollectionCount()
        {
            int result = 0;
            foreach (MBaseObj obj in mMdiParent.D3DModelCache.boxCollection)
            {
                if (obj.mIsActiveToView && obj.mBoxTyp == eBoxTypes.SelectSelectedTimbersDlg)
                {
                    result++;
                }
            }
            return result;
        }
        /// <summary>
        /// Deletes every box with the given filter number from the box collection.
        /// </summary>
        void RemoveBoxObjFromList(int filter)
        {
            try
            {
                MObjCollection collection = mMdiParent.D3DModelCache.boxCollection;
                for (int i = 0; i < collection.Count; i++)
                {
                    if (collection[i].mFilterNumber == filter)
                    {
                        collection.RemoveAt(i);
                        // Steps the index back so the element that slid into position i after
                        // RemoveAt is still checked.
                        i--;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Finds the first item with the given text and deletes every box whose tree ID is in that
        /// item's ID list; nothing happens if no item has that text.
        /// </summary>
        void RemoveBoxObjFromList(string filter)
        {
            try
            {
                ListViewItem lvTimber = null;
                foreach (ListViewItem item in lvTimbers.Items)
                {
                    if (item.Text == filter)
                    {
                        lvTimber = item;
                        break;
                    }
                }
                if (lvTimber == null)
                {
                    return;
                }
                List<int> mTreeIDs = lvTimber.Tag as List<int>;
                MObjCollection collection = mMdiParent.D3DModelCache.boxCollection;
                for (int i = 0; i < collection.Count; i++)
                {
                    if (mTreeIDs.Contains(collection[i].mTreeID))
                    {
                        collection.RemoveAt(i);
                        i--;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Deletes boxes that are not active in view, e.g. those that failed the collision test in
        /// chbCompleteInside_CheckedChanged.
        /// </summary>
        void RemoveBoxObjNotActiveToView()
        {
            try
            {
                MObjCollection collection = mMdiParent.D3DModelCache.boxCollection;
                for (int i = 0; i < collection.Count; i++)
                {
                    if (!collection[i].mIsActiveToView)
                    {
                        collection.RemoveAt(i);
                        i--;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// For boxes with the given filter number that are active in view, resets the material item
        /// to 0 and sets the box type from the tick state. Inactive boxes keep their values.
        /// </summary>
        void SetVisibleBoxObjFromList(int filter, bool visible)
        {
            try
            {
                MObjCollection collection = mMdiParent.D3DModelCache.boxCollection;
                for (int i = 0; i < collection.Count; i++)
                {
                    if (collection[i].mFilterNumber == filter && collection[i].mIsActiveToView)
                    {
                        collection[i].mMaterialItem = 0;
                        if (visible)
                        {
                            collection[i].mBoxTyp = eBoxTypes.SelectSelectedTimbersDlg;
                        }
                        else
                        {
                            collection[i].mBoxTyp = eBoxTypes.FromStandard;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Text-keyed variant of the visibility toggle: it finds the item by text and applies the
        /// same change to active boxes whose tree ID is in its list.
        /// </summary>
        void SetVisibleBoxObjFromList(string filter, bool visible)
        {
            try
            {
                ListViewItem lvTimber = null;
                foreach (ListViewItem item in lvTimbers.Items)
                {
                    if (item.Text == filter)
                    {
                        lvTimber = item;
                        break;
                    }
                }
                if (lvTimber == null)
                {
                    return;
                }
                List<int> mTreeIDs = lvTimber.Tag as List<int>;
                MObjCollection collection = mMdiParent.D3DModelCache.boxCollection;
                for (int i = 0; i < collection.Count; i++)
                {
                    if (mTreeIDs.Contains(collection[i].mTreeID) && collection[i].mIsActiveToView)
                    {
                        collection[i].mMaterialItem = 0;
                        if (visible)
                        {
                            collection[i].mBoxTyp = eBoxTypes.SelectSelectedTimbersDlg;
                        }
                        else
                        {
                            collection[i].mBoxTyp = eBoxTypes.FromStandard;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Inactive boxes are removed first, then the boxes of unticked items, so only ticked,
        /// active boxes remain when the base dialog closes. If an exception is caught, it is logged
        /// and the method returns true.
        /// </summary>
        protected override bool EndOK()
        {
            try
            {
                RemoveBoxObjNotActiveToView();
                MergeListViewStateWithBoxes(true);
                return base.EndOK();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return true;
        }
        private void lvTimbers_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            try
            {
                // mbFirstCall is true while lists are being filled, so tick events raised during
                // construction do not push half-built state to the boxes.
                if (mbFirstCall) return;
                MergeListViewStateWithBoxes(false);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Chooses the list builder by mode; with no solid, the filter group panel is shown.
        /// mbFirstCall is cleared only after the list is built.
        /// </summary>
        private void SelectSelectedTimbersDlg_Load(object sender, EventArgs e)
        {
            if (mQuader == null)
            {
                gpFilter.Visible = true;
                InitListViewMaterial();
            }
            else
            {
                InitListViewNumber();
            }
            mbFirstCall = false;
        }

        /// <summary>
        /// In solid mode, each box is marked active, with material item 0, if it collides with the
        /// solid, and inactive, with material item -1, if not. The ticked state is passed to
        /// IsCollisionWithSolid as its second argument. The list state is then reapplied so the
        /// type changes reach the newly active boxes.
        /// </summary>
        private void chbCompleteInside_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (mQuader != null)
                {
                    // Boxes are tested only when the solid is a SolidTesselObj; for other solids,
                    // only the list state is reapplied.
                    if (mQuader is SolidTesselObj)
                    {
                        SolidTesselObj quader = mQuader as SolidTesselObj;
                        foreach (MBaseObj obj in mMdiParent.D3DModelCache.boxCollection)
                        {
                            if (obj.IsCollisionWithSolid(quader, chbCompleteInside.Checked))
                            {
                                obj.mIsActiveToView = true;
                                obj.mMaterialItem = 0;
                            }
                            else
                            {
                                obj.mIsActiveToView = false;
                                obj.mMaterialItem = -1;
                            }
                        }
                    }
                }
                MergeListViewStateWithBoxes(false);
                mMdiParent.view.RefreshBoxes();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Switches the grouping between filter numbers (ticked) and names (unticked). Tick events
        /// are suppressed while the list is cleared and refilled, then the new list's state is
        /// applied. The finally block clears the suppression even if a builder throws.
        /// </summary>
        private void chbName_CheckedChanged(object sender, EventArgs e)
        {
            mbFirstCall = true;
            try
            {
                lvTimbers.Items.Clear();
                if (chbName.Checked)
                {
                    InitListViewNumber();
                }
                else
                {
                    InitListViewName();
                }
                mbFirstCall = false;
                MergeListViewStateWithBoxes(false);
                
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                mbFirstCall = false;
            }
        }

        /// <summary>
        /// Handles material, name, dimension, type, layer and section ticks alike, since each one
        /// changes the key and so requires a full rebuild.
        /// </summary>
        private void chbMaterial_CheckedChanged(object sender, EventArgs e)
        {
            InitListViewMaterial();
        }

        /// <summary>
        /// Building section is only added to the key inside the storey branch, so it is enabled
        /// only while storey is ticked.
        /// </summary>
        private void cbStorey_CheckedChanged(object sender, EventArgs e)
        {
            cbBuildingSection.Enabled = cbStorey.Checked;
            InitListViewMaterial();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// chbName and chbMaterial start ticked. Layer, section, dimension, type, name and material
        /// all use chbMaterial_CheckedChanged; storey has its own handler so it can also enable
        /// section.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectSelectedTimbersDlg));
            this.lvTimbers = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.chbCompleteInside = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbName = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gpFilter = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbLayer = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbBuildingSection = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbStorey = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbDimension = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbTimberType = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbTimberName = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbMaterial = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gpFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvTimbers
            // 
            resources.ApplyResources(this.lvTimbers, "lvTimbers");
            // 
            // 
            // 
            this.lvTimbers.Border.Class = "ListViewBorder";
            this.lvTimbers.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lvTimbers.CheckBoxes = true;
            this.lvTimbers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lvTimbers.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvTimbers.Name = "lvTimbers";
            this.lvTimbers.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvTimbers.UseCompatibleStateImageBehavior = false;
            this.lvTimbers.View = System.Windows.Forms.View.Details;
            this.lvTimbers.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvTimbers_ItemChecked);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // chbCompleteInside
            // 
            // 
            // 
            // 
            this.chbCompleteInside.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbCompleteInside, "chbCompleteInside");
            this.chbCompleteInside.Name = "chbCompleteInside";
            this.chbCompleteInside.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chbCompleteInside.CheckedChanged += new System.EventHandler(this.chbCompleteInside_CheckedChanged);
            // 
            // chbName
            // 
            // 
            // 
            // 
            this.chbName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbName.Checked = true;
            this.chbName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbName.CheckValue = "Y";
            resources.ApplyResources(this.chbName, "chbName");
            this.chbName.Name = "chbName";
            this.chbName.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chbName.CheckedChanged += new System.EventHandler(this.chbName_CheckedChanged);
            // 
            // gpFilter
            // 
            resources.ApplyResources(this.gpFilter, "gpFilter");
            this.gpFilter.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpFilter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpFilter.Controls.Add(this.cbLayer);
            this.gpFilter.Controls.Add(this.cbBuildingSection);
            this.gpFilter.Controls.Add(this.cbStorey);
            this.gpFilter.Controls.Add(this.chbDimension);
            this.gpFilter.Controls.Add(this.chbTimberType);
            this.gpFilter.Controls.Add(this.chbTimberName);
            this.gpFilter.Controls.Add(this.chbMaterial);
            this.gpFilter.Name = "gpFilter";
            // 
            // 
            // 
            this.gpFilter.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpFilter.Style.BackColorGradientAngle = 90;
            this.gpFilter.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpFilter.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpFilter.Style.BorderBottomWidth = 1;
            this.gpFilter.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpFilter.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpFilter.Style.BorderLeftWidth = 1;
            this.gpFilter.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpFilter.Style.BorderRightWidth = 1;
            this.gpFilter.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpFilter.Style.BorderTopWidth = 1;
            this.gpFilter.Style.CornerDiameter = 4;
            this.gpFilter.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpFilter.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpFilter.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpFilter.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpFilter.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpFilter.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbLayer
            // 
            this.cbLayer.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbLayer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbLayer, "cbLayer");
            this.cbLayer.Name = "cbLayer";
            this.cbLayer.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cbLayer.CheckedChanged += new System.EventHandler(this.chbMaterial_CheckedChanged);
            // 
            // cbBuildingSection
            // 
            this.cbBuildingSection.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbBuildingSection.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbBuildingSection, "cbBuildingSection");
            this.cbBuildingSection.Name = "cbBuildingSection";
            this.cbBuildingSection.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cbBuildingSection.CheckedChanged += new System.EventHandler(this.chbMaterial_CheckedChanged);
            // 
            // cbStorey
            // 
            this.cbStorey.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbStorey.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbStorey, "cbStorey");
            this.cbStorey.Name = "cbStorey";
            this.cbStorey.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cbStorey.CheckedChanged += new System.EventHandler(this.cbStorey_CheckedChanged);
            // 
            // chbDimension
            // 
            this.chbDimension.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbDimension.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbDimension, "chbDimension");
            this.chbDimension.Name = "chbDimension";
            this.chbDimension.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chbDimension.CheckedChanged += new System.EventHandler(this.chbMaterial_CheckedChanged);
            // 
            // chbTimberType
            // 
            this.chbTimberType.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbTimberType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbTimberType, "chbTimberType");
            this.chbTimberType.Name = "chbTimberType";
            this.chbTimberType.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chbTimberType.CheckedChanged += new System.EventHandler(this.chbMaterial_CheckedChanged);
            // 
            // chbTimberName
            // 
            this.chbTimberName.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbTimberName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbTimberName, "chbTimberName");
            this.chbTimberName.Name = "chbTimberName";
            this.chbTimberName.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chbTimberName.CheckedChanged += new System.EventHandler(this.chbMaterial_CheckedChanged);
            // 
            // chbMaterial
            // 
            this.chbMaterial.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbMaterial.Checked = true;
            this.chbMaterial.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbMaterial.CheckValue = "Y";
            resources.ApplyResources(this.chbMaterial, "chbMaterial");
            this.chbMaterial.Name = "chbMaterial";
            this.chbMaterial.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chbMaterial.CheckedChanged += new System.EventHandler(this.chbMaterial_CheckedChanged);
            // 
            // SelectSelectedTimbersDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.gpFilter);
            this.Controls.Add(this.chbName);
            this.Controls.Add(this.chbCompleteInside);
            this.Controls.Add(this.lvTimbers);
            this.DoubleBuffered = true;
            this.Name = "SelectSelectedTimbersDlg";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.SelectSelectedTimbersDlg_Load);
            this.Controls.SetChildIndex(this.lvTimbers, 0);
            this.Controls.SetChildIndex(this.chbCompleteInside, 0);
            this.Controls.SetChildIndex(this.chbName, 0);
            this.Controls.SetChildIndex(this.gpFilter, 0);
            this.gpFilter.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
// @endcond
