/*
 * Shows a roof partial as a 3D preview and lets the user edit eaves cladding for each crease and
 * planning for rafters and purlins. The first constructor parses semicolon-separated strings from
 * the partial into the lists mLeftClads, mRightClads and mPurPlannings. Spin controls pick one
 * list entry by a 1-based index; the ...ToControls and ...FromControls methods copy that entry to
 * and from the edit controls. Each edit handler stores the controls and calls CreateRoofTree,
 * which builds a new NC tree, places cladding and planning, and shows the result. EndOK writes the
 * lists back into the partial's strings. mIsOnLoad blocks rebuilding and control reads until Load
 * runs, and mOnSet mutes the planning handlers while controls are filled by code.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using BeaverDll;
using BeaverDll.Common;
using BeaverRes;
using Microsoft.Win32;
using System.Diagnostics.Eventing.Reader;
using System.Runtime.Serialization.Json;
using MCppLink;
using Beaver.Common;
using Beaver.Common.Roof;

namespace Beaver
{
    public partial class RoofSection3DView : Forms.ComponentPreviewBaseDlg
    {
        /// <summary>
        /// Released in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Set only by the second constructor. CreateRoofTree reads its NcTree when no partial
        /// object was given.
        /// </summary>
        private MDIParent MDI = null;

        /// <summary>
        /// Set only by the first constructor. It is the source of crease and purlin data and the
        /// target of the writes in EndOK. When it is null, CreateRoofTree builds the tree from MDI
        /// instead.
        /// </summary>
        private MCppRoof.RoofPartialBaseW mRoofPartial = null;

        /// <summary>
        /// One entry per crease of the left section, in crease order. The crease index j in the
        /// init and save loops and aCount in CreateRoofTree both index this list.
        /// </summary>
        private List<EavesCladding> mLeftClads = null;
        /// <summary>
        /// Right-section counterpart of mLeftClads. When it is empty, the right group panel is
        /// disabled, and the copy methods skip the right side.
        /// </summary>
        private List<EavesCladding> mRightClads = null;
        /// <summary>
        /// One entry per purlin whose PurlinCreate is set. The order is the left section, then the
        /// right; within each crease, the inf purlin, the purlins 0..n-1, then the ridge purlin.
        /// InitPlaningLists, SetPlanningListsToRoofPartial and the purlin loop in CreateRoofTree
        /// all rely on this same order.
        /// </summary>
        private List<PurlinPlanning> mPurPlannings = null;
        /// <summary>
        /// Used only together with MDI, when no partial object was passed.
        /// </summary>
        private int mRoofPartialID = -1;
        /// <summary>
        /// Stays true until the Load handler. Until then, CreateRoofTree stops after
        /// ShowPlaningControls and both ...FromControls methods return at once. Events raised while
        /// the constructor fills controls therefore neither rebuild the tree nor overwrite list
        /// entries.
        /// </summary>
        private bool mIsOnLoad = true;
        /// <summary>
        /// True only inside SetPlanningValuesToControls. The planning CheckedChanged and Leave
        /// handlers return early while it is set, so controls that are only half updated are not
        /// written back.
        /// </summary>
        private bool mOnSet = false;
        #region construct

        /// <summary>
        /// InitializeComponent must run first, because both init methods write to the controls.
        /// Setting Checked there raises handlers, but mIsOnLoad keeps them from rebuilding the
        /// tree.
        /// </summary>
        public RoofSection3DView(MCppRoof.RoofPartialBaseW partial)
        {
            InitializeComponent();

            mRoofPartial = partial;

            InitEavesCladLists();
            InitPlaningLists();

        }
        /// <summary>
        /// No cladding or planning lists are built here. CreateRoofTree takes its tree from the
        /// parent's NcTree through RoofPartialTemplate.
        /// </summary>
        public RoofSection3DView(MDIParent parent, int roofPartialID)
        {
            InitializeComponent();
            MDI = parent;
            mRoofPartialID = roofPartialID;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion


        #region dialog Events
        private void RoofSection3DView_Load(object sender, EventArgs e)
        {
            try
            {
                // When neither id is listed, the whole tab control is disabled. CreateRoofTree
                // checks that Enabled flag, so then only the plain tree is shown, without cladding
                // or planning.
                if (!BeaverDll.Sounds.SoundControl.s_IsSoundListed(7000)
                    && !BeaverDll.Sounds.SoundControl.s_IsSoundListed(7005))
                {
                    this.superTabControl1.Enabled = false;
                }

                beaverView3DControl1.displayMode = eDisplayModes.RENDER_WITH_LAYER;
                this.SetStandardButtonsVisible(false, false);
                // The flag has to be cleared before CreateRoofTree. Otherwise that call returns
                // right after ShowPlaningControls and the view stays empty.
                mIsOnLoad = false;
                this.CreateRoofTree();
                this.beaverProjectExplorer1.Visible = false;
                // The explorer is hidden and the 3D view gets a fixed size of 627 x 590 pixels.
                this.beaverView3DControl1.Size = new Size(627, 590);
            }
            catch (System.Exception er)
            {
                Globals.AddError(er);
            }
        }
        /// <summary>
        /// Builds a new tree on every call, from the partial object when there is one and from MDI
        /// otherwise. It adds eaves cladding and planning only for the partial path, and only while
        /// the tab control is enabled. Then it hands the tree to the 3D view and to the explorer.
        /// </summary>
        private void CreateRoofTree()
        {
            try
            {
                // Runs even during load, so the enabled state of the face checkboxes matches the
                // planning checkboxes from the first display on.
                this.ShowPlaningControls();
                if (mIsOnLoad)
                    return;

                NCTreeStructW tree = new NCTreeStructW();

                if (mRoofPartial == null)
                {
                    // In the template path, each early return (no parent, null tree, tree without
                    // client nodes) leaves the view showing whatever it showed before.
                    if (MDI == null) return;

                    RoofPartialTemplate rpt = new RoofPartialTemplate(MDI.NcTree, mRoofPartialID, false);
                    tree = rpt.CreateTreeFromPartial87(chbShowRoofLayer.Checked);
                    if (tree == null) return;
                    if (tree.NODE_ClientGetCnt() < 1) return;
                }
                else
                {
                    // If CreateTemplateComponents returns false, no placing is done, and the tree
                    // is still passed to the view as it stands.
                    if (mRoofPartial.CreateTemplateComponents(tree, true, 
                        chbShowRoofLayer.Checked))
                    {
                        RoofPartialTemplate temp = new RoofPartialTemplate(null, -1, false);
                        temp.SetStandardMaterials(tree);
                        temp.SetHeadProfilToTimber(tree, false);

                        // Solids are computed before the node ids and matrices are read below.
                        tree.SOLID_Compute(0);

                        // Nodes matching 10006 at both bounds are collected from the root. first1
                        // is the parent returned with argument 2 for the first node. The loop then
                        // finds the first node whose parent differs and stores it in second. These
                        // two parents are the roots scanned in the left pass (f == 0) and the
                        // right pass (f == 1).
                        longArrayW firsts = tree.BOUGH_GetTreeIDArray(0, 10006, 10006);
                        int first1 = tree.NODE_GetParentID(firsts.ItemVal(0), 2);
                        long first = firsts.ItemVal(0);
                        int second = -1;
                        for (int i = 1; i < firsts.Count; i++)
                        {
                            int f2 = tree.NODE_GetParentID(firsts.ItemVal(i), 2);
                            if (f2 != first1)
                            {
                                second = f2;
                                long app = firsts.ItemVal(i);
                                break;
                            }
                        }
                        if (this.superTabControl1.Enabled)
                        {
                            // The planing depth comes from the project defaults when mMdiParent is
                            // set, and is 0.2 otherwise. mMdiParent is a different member from
                            // MDI.
                            double height = mMdiParent != null ? 
                                mMdiParent.mProject.defaultValues.PlaningDepth : 0.2;
                            TreeCNC tc = new TreeCNC(tree);
                            for (int f = 0; f < 2; f++)
                            {
                                int fId = first1;
                                if (f != 0)
                                {
                                    fId = second;
                                }
                                // If every node shared one parent, second stays -1 and the right
                                // pass is skipped.
                                if (f != 0
                                    && second == -1)
                                    break;

                                // The origin of the section node's matrix is the base point from
                                // which each cladding origin below is offset.
                                Matrix43 fmat = new Matrix43(tree.NODE_GetMatrix(fId));
                                VecXYZ fOrigin = fmat.NewOrigin;

                                // aCount goes up each time the parent (argument 1) of the next
                                // node differs from the previous one, and it starts at -1. It
                                // therefore numbers groups of consecutive nodes that share a
                                // parent, and serves as the crease index. Example: parents 5, 5, 8
                                // give aCount 0, 0, 1.
                                int oldp = -1;
                                longArrayW allCreases = tree.BOUGH_GetTreeIDArray(fId, 10006, 10006);
                                int aCount = -1;
                                for (int i = 0; i < allCreases.Count; i++)
                                {
                                    EqRay er;
                                    int p = tree.NODE_GetParentID(allCreases.ItemVal(i), 1);
                                    if (p != oldp)
                                    {
                                        aCount++;
                                    }
                                    oldp = p;
                                    if (f == 0)
                                    {
                                        if (mLeftClads[aCount].mCreate
                                            || chbPlanningRafter.Checked)
                                        {
                                            MCppRoof.RoofCreaseW cr = this.mRoofPartial.GetRoofSectionLeft().GetCrease(aCount);
                                            FormularCut fc = new FormularCut(tree, allCreases.ItemVal(i));
                                            if (mLeftClads[aCount].mCreate)
                                            {
                                                // These are the horizontal and vertical parts of the
                                                // cladding length along the crease pitch. Example:
                                                // pitch 30° and length 0.4 give yLength ≈ 0.346 and
                                                // zlength = 0.2.
                                                double yLength = Math.Cos(cr.Pitch * (Math.PI / 180.0)) *
                                               mLeftClads[aCount].mCladLength;
                                                double zlength = Math.Sin(cr.Pitch * (Math.PI / 180.0)) *
                                                mLeftClads[aCount].mCladLength;

                                                er = fc.GetAxis();
                                                // The Z part of the rafter axis is dropped before
                                                // normalising, so both shifts are horizontal. First
                                                // the origin moves forward by ReferenceDistance. It
                                                // is raised by EavesNiveau + zlength, then moved
                                                // back by EavesOverhang − yLength. Example: distance
                                                // 5, overhang 0.8 and yLength 0.346 give a net shift
                                                // of 4.546 along the axis.
                                                VecXYZ aVec = new VecXYZ(er.Dir.X, er.Dir.Y, 0);
                                                aVec.Normalize();
                                                aVec *= cr.ReferenceDistance;

                                                var tOrigin = fOrigin + aVec;
                                                tOrigin.Z += cr.EavesNiveau + zlength;

                                                aVec = new VecXYZ(er.Dir.X, er.Dir.Y, 0);
                                                aVec.Normalize();
                                                aVec *= cr.EavesOverhang - yLength;
                                                tOrigin = new VecXYZ(tOrigin) - aVec;
                                                TreeCNC.PlaceEavesCladdingToRafter(tree, allCreases.ItemVal(i), 
                                                    mLeftClads[aCount].mCladLength,
                                                    mLeftClads[aCount].mCladThick,
                                                    tOrigin);
                                            }
                                            if (chbPlanningRafter.Checked)
                                            {
                                                // The horizontal run, overhang plus the value from
                                                // the ground box, is turned into a length along the
                                                // slope. Example: 0.8 + 0.2 at 30° gives 1.0 / 0.866
                                                // ≈ 1.155.
                                                double mCL = (cr.EavesOverhang + dbGroundPlanningRafter.dValue)
                                                    / Math.Cos(cr.Pitch *
                                                    (Math.PI / 180.0));
                                                // The returned planning id ties the faces created
                                                // next to this planning.
                                                int planningId = tc.PlacePlaning(fc, 1,
                                                    mCL,
                                                    height, false, true, false, true, true, null);
                                                if (chbRafterPlanningFace.Checked)
                                                {
                                                    // Faces use the material short name shown in the
                                                    // label. The "without" checkbox value is passed
                                                    // through as the fifth argument.
                                                    tc.CreatePlaningFaces(tree, planningId, allCreases.ItemVal(i),
                                                        1,
                                                        chbCreateRafterPlaningFaceWithout.Checked,false,
                                                        lblPlaningFaceMatName.Text,
                                                        "HF", height);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Mirrors the left branch, using mRightClads and the right
                                        // section's creases.
                                        if (mRightClads[aCount].mCreate
                                            || chbPlanningRafter.Checked)
                                        {
                                            MCppRoof.RoofCreaseW cr = this.mRoofPartial.
                                                GetRoofSectionRight().GetCrease(aCount);
                                            FormularCut fc = new FormularCut(tree, allCreases.ItemVal(i));
                                            if (mRightClads[aCount].mCreate)
                                            {
                                                double yLength = Math.Cos(cr.Pitch * (Math.PI / 180.0)) *
                                                    mRightClads[aCount].mCladLength;
                                                double zlength = Math.Sin(cr.Pitch * (Math.PI / 180.0)) *
                                                    mRightClads[aCount].mCladLength;

                                                er = fc.GetAxis();
                                                VecXYZ aVec = new VecXYZ(er.Dir.X, er.Dir.Y, 0);
                                                aVec.Normalize();
                                                aVec *= cr.ReferenceDistance;

                                                var tOrigin = fOrigin + aVec;
                                                tOrigin.Z += cr.EavesNiveau + zlength;

                                                aVec = new VecXYZ(er.Dir.X, er.Dir.Y, 0);
                                                aVec.Normalize();
                                                aVec *= cr.EavesOverhang - yLength;
                                                tOrigin = new VecXYZ(tOrigin) - aVec;

                                                TreeCNC.PlaceEavesCladdingToRafter(tree, allCreases.ItemVal(i),
                                                    mRightClads[aCount].mCladLength,
                                                    mRightClads[aCount].mCladThick,
                                                    tOrigin);
                                            }
                                            if (chbPlanningRafter.Checked)
                                            {
                                                double mCL = (cr.EavesOverhang + dbGroundPlanningRafter.dValue)
                                                / Math.Cos(cr.Pitch *
                                                (Math.PI / 180.0));
                                                int planningId = tc.PlacePlaning(fc, 1,
                                                    mCL,
                                                    height, false, true, false,
                                                    true, true, null);

                                                if (chbRafterPlanningFace.Checked)
                                                {
                                                    tc.CreatePlaningFaces(tree, planningId, allCreases.ItemVal(i), 1,
                                                        chbCreateRafterPlaningFaceWithout.Checked, false,
                                                        lblPlaningFaceMatName.Text,
                                                        "HF", height);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Purlin nodes (filter 10008) are matched to mPurPlannings by
                            // position. The tree has to list them in the order InitPlaningLists
                            // built the list. The stored length is used as given, with no
                            // conversion for pitch.
                            longArrayW purlins = tree.BOUGH_GetTreeIDArray(0, 10008, 10008);
                            for (int i = 0; i < purlins.Count; i++)
                            {
                                if (mPurPlannings[i].mPlanning)
                                {
                                    FormularCut fc = new FormularCut(tree, purlins.ItemVal(i));
                                    int planningId = tc.PlacePlaning(fc, 1,
                                        mPurPlannings[i].mLength,
                                        height, false, true, false, true, true, null);
                                    if (mPurPlannings[i].mCreateFace)
                                    {
                                        tc.CreatePlaningFaces(tree, planningId, purlins.ItemVal(i), 1,
                                            mPurPlannings[i].mCreateFaceWithoutPlanning, false,
                                            lblPlaningFaceMatName.Text,
                                            "HF", height);
                                    }
                                }
                            }
                        }
                    }
                }
                // The finished tree goes to the view, then the orbit is refreshed, then the tree
                // is given to the explorer even though the explorer is hidden.
                beaverView3DControl1.ShowNcTree(tree, null, null, 1.0f);
                this.beaverView3DControl1.Refresh3DOrbit(null, true);
                this.beaverProjectExplorer1.SetProject(tree);
            }
            catch (System.Exception er)
            {
                Globals.AddError(er);
            }
        }
        /// <summary>
        /// Overrides the base hook with no action.
        /// </summary>
        protected override void ReplaceComponents()
        {

        }
        /// <summary>
        /// The checkbox value is passed into tree creation, so each toggle builds the tree again.
        /// </summary>
        private void chbShowRoofLayer_CheckedChanged(object sender, EventArgs e)
        {
            CreateRoofTree();
        }
        #endregion
        #region eaves cladding
        /// <summary>
        /// SetEavesCladdingValuesFromControls writes both the left and the right controls. The left
        /// and right Leave handlers therefore do the same work.
        /// </summary>
        private void dbLeftEavesClad_Leave(object sender, EventArgs e)
        {
            this.SetEavesCladdingValuesFromControls();
            this.CreateRoofTree();
        }

        private void dbRightEavesClad_Leave(object sender, EventArgs e)
        {
            this.SetEavesCladdingValuesFromControls();
            this.CreateRoofTree();
        }

        /// <summary>
        /// Changing the index only loads the chosen entry into the controls. A rebuild follows only
        /// if that load changes the checkbox.
        /// </summary>
        private void iiLeftEavesClad_ValueChanged(object sender, EventArgs e)
        {
            this.SetEavesCladdingValuesToControls();
        }

        private void iiRightEavesClad_ValueChanged(object sender, EventArgs e)
        {
            this.SetEavesCladdingValuesToControls();
        }

        /// <summary>
        /// Also fires when SetEavesCladdingValuesToControls changes Checked by code. The values it
        /// then writes back are already those of the newly selected entry.
        /// </summary>
        private void chBCreateLeftEavesClad_CheckedChanged(object sender, EventArgs e)
        {
            this.SetEavesCladdingValuesFromControls();
            this.CreateRoofTree();
        }

        private void chBCreateRightEavesClad_CheckedChanged(object sender, EventArgs e)
        {
            this.SetEavesCladdingValuesFromControls();
            this.CreateRoofTree();
        }
        /// <summary>
        /// Each crease string has the form create;length;thick. Example: "1;0.4;0.02" gives create
        /// true, length 0.4 and thickness 0.02. An empty or null string adds a default entry.
        /// double.Parse uses the current culture. A malformed string throws into the catch, which
        /// skips the remaining creases and the control setup.
        /// </summary>
        private void InitEavesCladLists()
        {
            try
            {
                if (mRoofPartial != null)
                {
                    for (int i = 0; i < 2; i++)
                    {
                        List<EavesCladding> eavesCl = null;
                        MCppRoof.RoofSectionW section;
                        if (i == 0)
                        {
                            section = this.mRoofPartial.GetRoofSectionLeft();
                            // Each list is created before the section null check. A missing
                            // section therefore leaves an empty list, not a null list.
                            mLeftClads = new List<EavesCladding>();
                            eavesCl = mLeftClads;
                        }
                        else
                        {
                            section = this.mRoofPartial.GetRoofSectionRight();
                            mRightClads = new List<EavesCladding>();
                            eavesCl = mRightClads;
                        }
                        if (section != null)
                        {
                            int cCount = section.CntCreases();
                            for (int j = 0; j < cCount; j++)
                            {
                                var crease = section.GetCrease(j);
                                if (crease.EavesCladding != null && crease.EavesCladding != string.Empty)
                                {
                                    string[] vals = crease.EavesCladding.Split(new char[] { ';' });
                                    EavesCladding ec = new EavesCladding();
                                    ec.mCreate = vals[0] == "1" ? true : false;
                                    ec.mCladLength = double.Parse(vals[1]);
                                    ec.mCladThick = double.Parse(vals[2]);
                                    eavesCl.Add(ec);
                                }
                                else
                                {
                                    eavesCl.Add(new EavesCladding());
                                }
                            }
                        }
                    }
                    // The index MaxValue is set to the list count, so Value − 1 stays within the
                    // list. An empty right list disables the right group instead.
                    if (mRightClads.Count == 0)
                        this.gpRightCrease.Enabled = false;
                    else
                        this.iiRightEavesClad.MaxValue = mRightClads.Count;

                    this.iiLeftEavesClad.MaxValue = mLeftClads.Count;
                }

                SetEavesCladdingValuesToControls();
            }
            catch (System.Exception er)
            {
                Globals.AddError(er);
            }
        }
        /// <summary>
        /// Writes each entry back by its crease position j. This relies on the list still having
        /// one entry per crease, as InitEavesCladLists built it.
        /// </summary>
        private void SetEavesCladListsToRoofPartial()
        {
            try
            {
                if (mRoofPartial != null)
                {
                    for (int i = 0; i < 2; i++)
                    {
                        List<EavesCladding> eavesCl = null;
                        MCppRoof.RoofSectionW section;
                        if (i == 0)
                        {
                            section = this.mRoofPartial.GetRoofSectionLeft();
                            eavesCl = mLeftClads;
                        }
                        else
                        {
                            section = this.mRoofPartial.GetRoofSectionRight();
                            eavesCl = mRightClads;
                        }
                        if (section != null)
                        {
                            int cCount = section.CntCreases();
                            for (int j = 0; j < cCount; j++)
                            {
                                var crease = section.GetCrease(j);
                                crease.EavesCladding = (eavesCl[j] as EavesCladding).ToString();
                            }
                        }
                    }
                }
            }
            catch (System.Exception er)
            {
                Globals.AddError(er);
            }
        }
        /// <summary>
        /// Reads a create;length;thick value from the "TS" attribute of a tree node. It appends a
        /// default entry when the attribute is missing. NODE_SetCurrent must come first, because
        /// NODE_AttribGet takes no node id.
        /// </summary>
        private void AddEavesCladding(NCTreeStructW tree, int creaseID, List<EavesCladding> ecs)
        {
            try
            {
                tree.NODE_SetCurrent(creaseID);
                AttributeW attrib = tree.NODE_AttribGet("TS");
                if (attrib == null)
                {
                    ecs.Add(new EavesCladding());
                }
                else
                {
                    string[] vals = attrib.cVal.Split(new char[] { ';' });
                    EavesCladding ec = new EavesCladding();
                    ec.mCreate = vals[0] == "1" ? true : false;
                    ec.mCladLength = double.Parse(vals[1]);
                    ec.mCladThick = double.Parse(vals[2]);
                    ecs.Add(ec);
                }
            }
            catch (System.Exception er)
            {
                Globals.AddError(er);
            }
        }
        /// <summary>
        /// The spin value is 1-based, so entry Value − 1 is shown.
        /// </summary>
        private void SetEavesCladdingValuesToControls()
        {
            try
            {
                this.dbLeftEavesCladLength.dValue = mLeftClads[this.iiLeftEavesClad.Value - 1].mCladLength;
                this.dbLeftEavesCladThick.dValue = mLeftClads[this.iiLeftEavesClad.Value - 1].mCladThick;
                // Length and thickness are set before Checked. If the Checked change fires its
                // handler, which writes the controls back and rebuilds, the boxes already hold the
                // new entry's values.
                this.chBCreateLeftEavesClad.Checked = mLeftClads[this.iiLeftEavesClad.Value - 1].mCreate;
                if (gpRightCrease.Enabled)
                {
                    this.dbRightEavesCladLength.dValue = mRightClads[this.iiRightEavesClad.Value - 1].mCladLength;
                    this.dbRightEavesCladThick.dValue = mRightClads[this.iiRightEavesClad.Value - 1].mCladThick;
                    this.chBCreateRightEavesClad.Checked = mRightClads[this.iiRightEavesClad.Value - 1].mCreate;
                }
            }
            catch (System.Exception er)
            {
                Globals.AddError(er);
            }
        }
        private void SetEavesCladdingValuesFromControls()
        {
            try
            {
                // Skipped during load, so values set in the constructor are not copied back over
                // the parsed list.
                if (mIsOnLoad)
                    return;

                mLeftClads[this.iiLeftEavesClad.Value - 1].mCladLength = this.dbLeftEavesCladLength.dValue;
                mLeftClads[this.iiLeftEavesClad.Value - 1].mCladThick = this.dbLeftEavesCladThick.dValue;
                mLeftClads[this.iiLeftEavesClad.Value - 1].mCreate = this.chBCreateLeftEavesClad.Checked;
                if (gpRightCrease.Enabled)
                {
                    mRightClads[this.iiRightEavesClad.Value - 1].mCladLength = this.dbRightEavesCladLength.dValue;
                    mRightClads[this.iiRightEavesClad.Value - 1].mCladThick = this.dbRightEavesCladThick.dValue;
                    mRightClads[this.iiRightEavesClad.Value - 1].mCreate = this.chBCreateRightEavesClad.Checked;
                }
            }
            catch (System.Exception er)
            {
                Globals.AddError(er);
            }
        }
        #endregion

        #region planning
        private void ShowPlaningControls()
        {
            try
            {
                // The face and "without" checkboxes are usable only while planning is enabled for
                // that member type.
                this.chbRafterPlanningFace.Enabled = chbPlanningRafter.Checked ? true : false;
                this.chbCreateRafterPlaningFaceWithout.Enabled = chbPlanningRafter.Checked ? true : false;
                this.chbPurlinPlanningFace.Enabled = chBPurlinPlanning.Checked ? true : false;
                this.chbCreatePurlinPlaningFaceWithout.Enabled = chBPurlinPlanning.Checked ? true : false;
            }
            catch (System.Exception er)
            {
                Globals.AddError(er);
            }
        }
        /// <summary>
        /// Always creates the purlin list, even without a partial object. It then reads the rafter
        /// settings from the partial's string "planning;face;without;ground;material" and collects
        /// one entry per created purlin.
        /// </summary>
        private void InitPlaningLists()
        {
            try
            {
                this.mPurPlannings = new List<PurlinPlanning>();
                if (mRoofPartial != null)
                {
                    string pS = mRoofPartial.GetPlanningString();
                    if (pS != null
                        && pS != string.Empty)
                    {
                        string[] vals = pS.Split(new char[] { ';' });
                        // Setting Checked here fires chbPlanningRafter_CheckedChanged. mIsOnLoad
                        // is still true, so only ShowPlaningControls runs.
                        chbPlanningRafter.Checked = vals[0] == "1" ? true : false;
                        chbRafterPlanningFace.Checked = vals[1] == "1" ? true : false;
                        chbCreateRafterPlaningFaceWithout.Checked = vals[2] == "1" ? true : false;
                        dbGroundPlanningRafter.dValue = double.Parse(vals[3]);
                        lblPlaningFaceMatName.Text = vals[4];
                    }
                    for (int i = 0; i < 2; i++)
                    {
                        MCppRoof.RoofSectionW section;
                        if (i == 0)
                            section = this.mRoofPartial.GetRoofSectionLeft();
                        else
                            section = this.mRoofPartial.GetRoofSectionRight();

                        if (section != null)
                        {
                            int cCount = section.CntCreases();
                            for (int j = 0; j < cCount; j++)
                            {
                                // This walk order (inf purlin, the numbered purlins, ridge purlin)
                                // has to match SetPlanningListsToRoofPartial exactly, because both
                                // walk the purlins with one running index.
                                var crease = section.GetCrease(j);
                                var purl = crease.GetInfPurlin();
                                AddPurlinPlanning(purl);
                                int pCount = crease.CntPurlin();
                                for (int k = 0; k < pCount; k++)
                                {
                                    purl = crease.GetPurlin(k);
                                    AddPurlinPlanning(purl);
                                }
                                purl = crease.GetRidgePurlin();
                                AddPurlinPlanning(purl);
                            }
                        }
                    }
                    this.iiPurlinPlanningIdx.MaxValue = mPurPlannings.Count;
                }

                // Passing null makes SetMaterialPicture look up the material by the label text set
                // above.
                this.SetMaterialPicture(null);
                this.SetPlanningValuesToControls();
            }
            catch (System.Exception er)
            {
                Globals.AddError(er);
            }
        }
        /// <summary>
        /// Purlins with PurlinCreate false add no entry, so list positions count created purlins
        /// only. A stored string has the form planning;face;without;length;material. Its material
        /// field overwrites the shared label, so the last purlin parsed sets the material shown.
        /// </summary>
        private void AddPurlinPlanning(MCppRoof.RoofPurlinW pur)
        {
            try
            { 
                if (pur.PurlinCreate)
                { 
                    if (pur.PlanningString == string.Empty)
                    {
                        mPurPlannings.Add(new PurlinPlanning());
                    }
                    else
                    {
                        string[] vals = pur.PlanningString.Split(new char[] { ';' });
                        PurlinPlanning pp = new PurlinPlanning();
                        pp.mPlanning = vals[0] == "1" ? true : false;
                        pp.mCreateFace = vals[1] == "1" ? true : false;
                        pp.mCreateFaceWithoutPlanning = vals[2] == "1" ? true : false;
                        pp.mLength = double.Parse(vals[3]);
                        lblPlaningFaceMatName.Text = vals[4];
                        mPurPlannings.Add(pp);
                    }
                }
            }
            catch (System.Exception er)
            {
                Globals.AddError(er);
            }
        }
        private void SetPlanningListsToRoofPartial()
        {
            try
            {
                if (mRoofPartial != null)
                {
                    // Builds "planning;face;without;ground;material". Example: planning on, face
                    // off, without on and ground 0.2 give "1;0;1;0.2;" followed by the label text.
                    string pS = "1;";
                    if (!chbPlanningRafter.Checked)
                        pS = "0;";
                    if (chbRafterPlanningFace.Checked)
                        pS += "1;";
                    else
                        pS += "0;"; 
                    if (chbCreateRafterPlaningFaceWithout.Checked)
                        pS += "1;";
                    else
                        pS += "0;";
                    pS += dbGroundPlanningRafter.dValue.ToString();
                    pS += ";";
                    pS += this.lblPlaningFaceMatName.Text;
                    mRoofPartial.PlanningString = pS;
                    // purCount moves forward only for purlins with PurlinCreate set, as in
                    // InitPlaningLists. If those flags changed after init, entries would land on
                    // different purlins.
                    int purCount = 0;
                    for (int i = 0; i < 2; i++)
                    {
                        MCppRoof.RoofSectionW section;
                        if (i == 0)
                            section = this.mRoofPartial.GetRoofSectionLeft();
                        else
                            section = this.mRoofPartial.GetRoofSectionRight();

                        if (section != null)
                        {
                            int cCount = section.CntCreases();
                            for (int j = 0; j < cCount; j++)
                            {
                                var crease = section.GetCrease(j);
                                var purl = crease.GetInfPurlin();
                                if (purl.PurlinCreate)
                                {
                                    // Each purlin string is the entry's ToString followed by the
                                    // shared material name, the fifth field that AddPurlinPlanning
                                    // reads back.
                                    purl.PlanningString = mPurPlannings[purCount++].ToString() + ";" +
                                        this.lblPlaningFaceMatName.Text;
                                }
                                int pCount = crease.CntPurlin();
                                for (int k = 0; k < pCount; k++)
                                {
                                    purl = crease.GetPurlin(k);
                                    if (purl.PurlinCreate)
                                    {
                                        purl.PlanningString = mPurPlannings[purCount++].ToString() + ";" +
                                            this.lblPlaningFaceMatName.Text; 
                                    }
                                }
                                purl = crease.GetRidgePurlin();
                                if (purl.PurlinCreate)
                                {
                                    purl.PlanningString = mPurPlannings[purCount++].ToString() + ";" +
                                        this.lblPlaningFaceMatName.Text;
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception er)
            {
                Globals.AddError(er);
            }
        }
        private void SetPlanningValuesToControls()
        {
            try
            {
                // Setting the controls raises CheckedChanged on the purlin checkboxes. The flag
                // makes those handlers return, so they do not store mixed values or rebuild after
                // every single control. The finally block clears the flag even when indexing
                // fails.
                mOnSet = true;
                this.chBPurlinPlanning.Checked = mPurPlannings[iiPurlinPlanningIdx.Value - 1].mPlanning;
                this.chbPurlinPlanningFace.Checked = mPurPlannings[iiPurlinPlanningIdx.Value - 1].mCreateFace;
                this.chbCreatePurlinPlaningFaceWithout.Checked = mPurPlannings[iiPurlinPlanningIdx.Value - 1].mCreateFaceWithoutPlanning;
                this.dbPurlinPlanningLen.dValue = mPurPlannings[iiPurlinPlanningIdx.Value - 1].mLength;
                mOnSet = false;
            }
            catch (System.Exception er)
            {
                Globals.AddError(er);
            }
            finally
            {
                mOnSet = false;
            }
        }
        private void SetPlanningValuesFromControls()
        {
            try
            {
                // Only the selected purlin entry is updated. The rafter settings stay in their
                // controls and are read directly by CreateRoofTree and EndOK.
                if (mIsOnLoad)
                    return;

                mPurPlannings[iiPurlinPlanningIdx.Value - 1].mPlanning = chBPurlinPlanning.Checked;
                mPurPlannings[iiPurlinPlanningIdx.Value - 1].mCreateFace = chbPurlinPlanningFace.Checked;
                mPurPlannings[iiPurlinPlanningIdx.Value - 1].mCreateFaceWithoutPlanning = chbCreatePurlinPlaningFaceWithout.Checked;
                mPurPlannings[iiPurlinPlanningIdx.Value - 1].mLength = dbPurlinPlanningLen.dValue;
            }
            catch (System.Exception er)
            {
                Globals.AddError(er);
            }
        }
        /// <summary>
        /// Shared by the ground box and the purlin length box. It stores the purlin controls and
        /// then rebuilds.
        /// </summary>
        private void dbGroundPlanningRafter_Leave(object sender, EventArgs e)
        {
            try
            {
                if (mOnSet)
                    return;

                SetPlanningValuesFromControls();
                CreateRoofTree();
            }
            catch (System.Exception er)
            {
                Globals.AddError(er);
            }
        }

        /// <summary>
        /// Shared by all six planning checkboxes, for rafters and purlins alike.
        /// </summary>
        private void chbPlanningRafter_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (mOnSet)
                    return;

                SetPlanningValuesFromControls();
                CreateRoofTree();
            }
            catch (System.Exception er)
            {
                Globals.AddError(er);
            }
        }

        private void pBPlaningFaceMat_Click(object sender, EventArgs e)
        {
            try
            {
                // The form is hidden while the material dialog is open. The finally block makes it
                // visible again on every path.
                this.Opacity = 0;
                using (MaterialDlg.ShowMaterialDlg ms = new MaterialDlg.ShowMaterialDlg())
                {
                    ms.materialName = this.lblPlaningFaceMatName.Text;
                    if (ms.ShowDialog() == DialogResult.OK)
                    {
                        // The chosen short name becomes the material used for new planning faces
                        // in CreateRoofTree and the one stored by EndOK.
                        lblPlaningFaceMatName.Text = ms.msMatNameKurz;
                        this.SetMaterialPicture(ms.mData);
                        this.CreateRoofTree();
                    }
                }
            }
            catch (System.Exception er)
            {
                Globals.AddError(er);
            }
            finally
            {
                this.Opacity = 100;
            }
        }
        private void SetMaterialPicture(DataSetMat dataMat)
        {
            try
            {
                // With no data passed, the material is looked up by the label's name after loading
                // the material list.
                if (dataMat == null)
                {
                    IniAwsFiles iaf = new IniAwsFiles();
                    iaf.LoadMaterial();
                    dataMat = iaf.GetMaterial(lblPlaningFaceMatName.Text);
                }
                if (dataMat != null)
                {
                    // The texture name has '>' removed and is opened relative to
                    // Globals.texturePath. If the file cannot be loaded, the exception is caught
                    // and the old picture stays.
                    string matFileName = dataMat.msTextur.Replace(">", "");

                    System.Drawing.Image newPict = new System.Drawing.Bitmap(Globals.texturePath +
                                                         matFileName);

                    if (newPict != null)
                    {
                        pBPlaningFaceMat.BackgroundImage = newPict;
                    }
                }
            }
            catch (System.Exception er)
            {
                Globals.AddError(er);
            }
        }


        /// <summary>
        /// Loads the newly selected purlin into the controls and highlights it in the view. It also
        /// updates which face checkboxes are enabled.
        /// </summary>
        private void iiPurlinPlanningIdx_ValueChanged(object sender, EventArgs e)
        {
            this.SetPlanningValuesToControls();
            this.iiPurlinPlanningIdx_Enter(null, null);
            this.ShowPlaningControls();
        }

        /// <summary>
        /// Clears earlier highlight boxes, then counts cached objects with filter 10008 in
        /// collection order. The Nth one, N being the 1-based spin value, is cloned as a side-view
        /// box with material 0 to mark it. The cache order has to match the mPurPlannings order.
        /// Nothing is highlighted if there are fewer matches.
        /// </summary>
        private void iiPurlinPlanningIdx_Enter(object sender, EventArgs e)
        {
            try
            {
                this.beaverView3DControl1.D3DModelCache.ClearBoxes();
                int purCount = 0;
                foreach (var box in this.beaverView3DControl1.D3DModelCache.objCollection)
                {
                    if (box.mFilterNumber == 10008)
                    {
                        purCount++;
                        if (purCount == this.iiPurlinPlanningIdx.Value)
                        {
                            var bObj = box.Clone();
                            bObj.mBoxTyp = eBoxTypes.BOX_FOR_SIDE3DVIEW;
                            bObj.mMaterialItem = 0;
                            this.beaverView3DControl1.D3DModelCache.boxCollection.Add(bObj);
                            this.beaverView3DControl1.RefreshBoxes();
                            break;
                        }
                    }
                }
            }
            catch (System.Exception er)
            {
                Globals.AddError(er);
            }
        }
        #endregion

        /// <summary>
        /// Both lists are written into the partial before the base completes the dialog, so the
        /// edits persist only when it is closed with OK.
        /// </summary>
        protected override bool EndOK()
        {
            this.SetEavesCladListsToRoofPartial();
            this.SetPlanningListsToRoofPartial();
            return base.EndOK();
        }
    }
}
