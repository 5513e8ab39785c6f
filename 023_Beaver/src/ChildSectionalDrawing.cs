/*
 * Shows a 2D sectional drawing: the cached 3D model cut at an origin and seen along the visual
 * angles to a limited depth. The constructor turns the dialog data into a world-space reference
 * plane, a shifted origin and a depth. The refresh callback passes these to the model cache,
 * together with the hatching and fill settings from the active view's display filter. Parameters
 * can be read back from a tree node, and saving writes print and caption properties under the
 * view's node. On load the view takes over the tree ID it was built with.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MCppLink;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using Beaver.Intern;
using Beaver.Forms.Defaults;


namespace Beaver
{
    public class ChildSectionalDrawing : ChildView2D
    {
        public VecXYZ mOrigin;
        public double mdDepth = 1.0;
        private Beaver.Forms.Defaults.SectionalDrawingDlg mData;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Tree ID passed to the constructor; Child_OnLoad copies it into mViewTreeID, and closing
        /// uses it to delete the tessellated object.
        /// </summary>
        public int mSymbolTreeID = -1;

        #region initialize
        //--- Constructor ---------------------------------------------------------------------------
        public ChildSectionalDrawing(VecXYZ Origin, VisualAngles visAn, Beaver.Forms.Defaults.SectionalDrawingDlg Data, int viewTreeID) : base(true)
        {
            this.InitializeComponent();
            try
            {
                // With either argument null the view keeps its defaults: mData and mOrigin stay
                // unset, depth stays 1.0 and mSymbolTreeID stays -1.
                if (visAn == null || Data == null)
                    return; // Fatal
                mVisualAngles = visAn;
                mData = Data.Clone();
                // Dialog values are scaled by 0.01, so mDepthCM 50 gives 0.5 and mOffsetCM 10
                // gives 0.1.
                double depth = mData.mDepthCM * 0.01;
                double offset = mData.mOffsetCM * 0.01;
                // Maps the view-space forward axis (0,0,-1) through the inverse view matrix to get
                // the viewing direction in world coordinates.
                VecXYZ perspDir = Matrix43.Invert(mVisualAngles.GetViewMatrix()).MultNormal(new VecXYZ(0, 0, -1));
                // The reference plane passes through the unshifted origin, with its normal
                // pointing back toward the viewer, so the offset below does not move it.
                mRefPlane = new EqPlane(Origin, perspDir * -1);
                // Offsets within 0.0001 are ignored. Otherwise the origin moves back against the
                // view direction by the offset, and the depth grows by the same amount, so the far
                // end stays put: with depth 0.5 and offset 0.1 the origin moves 0.1 toward the
                // viewer and the depth becomes 0.6.
                if (System.Math.Abs(offset) > 0.0001)
                {
                    VecXYZ nd = perspDir * offset;
                    Origin -= nd;
                    depth += offset;
                }
                // Unlimited depth overrides both the scaled depth and the offset adjustment.
                if (Data.mDepthUnlimited) depth = 1e16;
                mdDepth = depth;
                mOrigin = new VecXYZ(Origin);
                mSymbolTreeID = viewTreeID;
            }
            catch (Exception x)
            {
                Globals.AddError(x);
            }
        }
        protected override void Dispose(bool disposing) { if (disposing && components != null) components.Dispose(); base.Dispose(disposing); }
        private void InitializeComponent() { this.AutoScaleBaseSize = new System.Drawing.Size(5, 13); this.ClientSize = new System.Drawing.Size(592, 453); this.Name = "ChildSectionalDrawing"; }
        #endregion


        /// <summary>
        /// Read view parameter from tree
        /// </summary>
        public static bool ReadParameterFromTree(NCTreeStructW tree, int viewTreeID, ref VecXYZ Origin, ref VisualAngles visAn, ref Beaver.Forms.Defaults.SectionalDrawingDlg Para)
        {
            // Origin and Para are always replaced with fresh objects, so on a false return they
            // hold defaults while visAn is left untouched.
            Origin = new VecXYZ();
            Para = new SectionalDrawingDlg();
            double hrotDeg = 0;
            double vrotDeg = 0;
            if (tree.NODE_SetAsCurrent(viewTreeID))
            {
                Origin.X = Beaver.Common.TreeCNC.GetAttibuteDouble(tree, "OriX");
                Origin.Y = Beaver.Common.TreeCNC.GetAttibuteDouble(tree, "OriY");
                Origin.Z = Beaver.Common.TreeCNC.GetAttibuteDouble(tree, "OriZ");
                hrotDeg = Beaver.Common.TreeCNC.GetAttibuteDouble(tree, "VisX");
                vrotDeg = Beaver.Common.TreeCNC.GetAttibuteDouble(tree, "VisZ");
                // Flags are stored as integers; Convert.ToBoolean turns any nonzero value into
                // true.
                Para.mDepthUnlimited = System.Convert.ToBoolean(Beaver.Common.TreeCNC.GetAttibuteLong(tree, "DepthUnlimited"));
                Para.mDepthCM = Beaver.Common.TreeCNC.GetAttibuteDouble(tree, "Depth");
                Para.mOffsetCM = Beaver.Common.TreeCNC.GetAttibuteDouble(tree, "OffsetCM");
                Para.mName = Beaver.Common.TreeCNC.GetAttibuteString(tree, "Caption");
                Para.mNameLeft = Beaver.Common.TreeCNC.GetAttibuteString(tree, "NameLeft");
                Para.mNameRight = Beaver.Common.TreeCNC.GetAttibuteString(tree, "NameRight");
                Para.mShowLeft = Convert.ToBoolean(Beaver.Common.TreeCNC.GetAttibuteLong(tree, "ShowLeft"));
                Para.mShowRight = Convert.ToBoolean(Beaver.Common.TreeCNC.GetAttibuteLong(tree, "ShowRight"));
                Para.mViewNumber = Beaver.Common.TreeCNC.GetAttibuteLong(tree, "ViewNr");
                visAn = new VisualAngles(hrotDeg, vrotDeg);
                visAn.viewTyp = BeaverDll.eViewTypes.NCViewTyp_PersDrawing; // Always has a perspective view
                return true;
            }
            return false;
        }


        #region CALLBACK
        public override void RefreshSolidModel(bool OnScreen)
        {
            try
            {
                if (!this.mGraphicIsNotRefreshed)
                {
                    this.mGraphicIsNotRefreshed = true;
                    this.Repaint(true);
                    return;
                }
                // The filter comes from the active child view, not necessarily this one; hatching
                // and fill each need both the item's show flag and their own flag.
                BeaverDll.Common.DisplayFilterItem fi = beaverMDI.ActiveChildViewBase.mDisplayFilter.GetDisplayFilterItem((int)eAdditionalObjectTypes.aotSectionalDrawingLine);
                this.mGraphics.mbHatching = fi.mShow && fi.mShowHatch;
                this.mGraphics.mbFillColor = fi.mShow && fi.mShowFillColor;
                this.mGraphics.bColorFromMat = beaverMDI.mProject.defaultValues.mUseColorFromMat;
                // When replacement objects are present, the cache is given the existing mObjs2D
                // list and the result is not reassigned; otherwise the list is rebuilt from
                // origin, angles and depth. The display mode is passed as is.
                if (this.beaverMDI.D3DModelCache.replaceObjCollection.Count != 0)
                    this.beaverMDI.D3DModelCache.ComputeSectionalDrawingAndHiddenSurfaceOfReplaceObjs(this.mGraphics, this.mDisplayMode, this.mOrigin, this.mVisualAngles, this.mdDepth, this.mGraphics[0].mObjs2D);
                else
                    this.mGraphics[0].mObjs2D = this.beaverMDI.D3DModelCache.ComputeSectionalDrawingAndHiddenSurface(this.mGraphics, this.mDisplayMode, null, null, this.mOrigin, this.mVisualAngles, this.mdDepth);
                if (this.mProjectGraphicPosition == null)
                {
                    this.LayoutSetGraphics(this.mGraphics[0]);
                }
                this.mGraphics.TransferPartialsToDevice();
                if (this.mGraphics.mViewBox == null)
                    this.mGraphics.SetView(true);
                if (OnScreen)
                    this.Repaint(true);
            }
            catch (Exception x)
            {
                Globals.AddError(x);
            }
        }
        
        /// <summary>
        /// Any exception, such as mData being null after an early constructor return, yields an
        /// empty name.
        /// </summary>
        public override string componentName { get { try { return mData.mName; } catch { return ""; } } }
        public override EqPlane referencePlane { get { return mRefPlane; } }
        protected override void Child_OnLoad(object sender, System.EventArgs e)
        {
            try
            {
                // Loads only for tree IDs above zero, using whatever mViewTreeID holds before it
                // is replaced below.
                if (mViewTreeID > 0) this.LoadViewFromTreeBasics(beaverMDI, false, mVisualAngles);
                SetViewIcon();
                Child_OnLoadBase2D();
                SetViewInfoOnLoad();
                mViewTreeID = mSymbolTreeID;
            }
            catch (Exception x)
            {
                Globals.AddError(x);
            }
        }
        protected override void Child_OnClosed(object sender, System.EventArgs e)
        {
            this.ChildViewBase_Closed(this);
            // If the tree ID is negative at close, the view deletes its tessellated object from
            // the main view and refreshes that view's model without repainting on screen.
            if (this.mViewTreeID < 0)
            {
                this.beaverMDI.view.DeleteTesselObj(mSymbolTreeID);
                this.beaverMDI.view.RefreshSolidModel(false);
            }
        }

        public override void SaveViewToTree()
        {
            try
            {
                NCTreeStructW tree = beaverMDI.NcTree;
                if (tree == null) return;
                // Stops if the base save fails; otherwise the old partial child nodes are removed
                // before the properties and 2D data are written again.
                if (!base.SaveViewToTreeBasics(tree)) return;
                this.DeleteViewTreePartial(tree);
                tree.NODE_SetCurrent(mViewTreeID);
                string strProps = new Beaver.Intern.Views.ViewPropertieBase(mPrintData, mCaptionSettings).SerializeMe();
                tree.NODE_AttribSet("ViewProps", strProps, false);
                SaveViewToTree2D();
            }
            catch (Exception x)
            {
                Globals.AddError(x);
            }
        } 
        private void DeleteViewTreePartial(NCTreeStructW tree)
        {
            if (tree == null) return;
            // Collects the IDs the tree returns for this view's node with both bounds 82020; a
            // null or empty result deletes nothing.
            MCppLink.longArrayW result = tree.BOUGH_GetTreeIDArray(this.mViewTreeID, 82020, 82020);
            if (result == null || result.Count < 1) return;
            for (int i = 0; i < result.Count; ++i)
                tree.BOUGH_Delete(result.ItemVal(i));
        }
        #endregion
    }
}
