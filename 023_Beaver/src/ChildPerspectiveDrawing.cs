/*
 * Shows a 2D child view of the cached 3D model as a hidden-surface projection under the visual
 * angles given to the constructor. On load it reads the view from the tree when it has a tree ID.
 * The refresh callback then asks the model cache for shading or wireframe outlines, lays them out,
 * pushes them to the device and repaints.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using BeaverDll.View2D;
using MCppLink;
using WW.Cad.Model.Entities;
using Beaver;
using Beaver.Intern;
using BeaverDll;


namespace Beaver
{
    public class ChildPerspectiveDrawing : ChildView2D
    {
        private System.ComponentModel.IContainer components;

        #region initialize
        //--- Constructor ---------------------------------------------------------------------------
        public ChildPerspectiveDrawing(VisualAngles anglesRef) : base(true)
        {
            this.InitializeComponent();
            mVisualAngles = anglesRef;
        }
        protected override void Dispose(bool disposing) { if (disposing && components != null) components.Dispose(); base.Dispose(disposing); }
        private void InitializeComponent() { this.AutoScaleBaseSize = new System.Drawing.Size(5, 13); this.ClientSize = new System.Drawing.Size(592, 432); this.Name = "ChildPerspectiveDrawing"; }
        #endregion


        protected override void Child_OnLoad(object sender, System.EventArgs e)
        {
            try
            {
                // A tree ID of zero counts as stored here, so zero and above reload; the sectional
                // view reloads only above zero.
                if (mViewTreeID >= 0) this.LoadViewFromTreeBasics(beaverMDI, false, mVisualAngles);
                SetViewIcon();
                Child_OnLoadBase2D();
            }
            catch (Exception x)
            {
                Globals.AddError(x);
            }
        }

        public override void RefreshSolidModel(bool OnScreen)
        {
            try
            {
                // While the flag is false, a call only sets it and repaints the existing graphic;
                // the next call does the full hidden-surface pass.
                if (!mGraphicIsNotRefreshed)
                {
                    mGraphicIsNotRefreshed = true;
                    Repaint(true);
                    return;
                }
                mGraphics.bColorFromMat = beaverMDI.mProject.defaultValues.mUseColorFromMat;
                // Any display mode other than Shading is computed as Wireframe.
                if (mDisplayMode == eDisplayModes.Shading)
                    mGraphics[0].mObjs2D = beaverMDI.D3DModelCache.ComputeHiddenSurface(mGraphics, eDisplayModes.Shading, null, mVisualAngles);
                else
                    mGraphics[0].mObjs2D = beaverMDI.D3DModelCache.ComputeHiddenSurface(mGraphics, eDisplayModes.Wireframe, null, mVisualAngles);
                if (mProjectGraphicPosition == null)
                {
                    LayoutSetGraphics(mGraphics[0]);
                }
                mGraphics.TransferPartialsToDevice();
                // The view box is fitted only when none exists yet, so a later refresh keeps the
                // current view box.
                if (mGraphics.mViewBox == null)
                    mGraphics.SetView(true);
                if (OnScreen)
                    Repaint(true);
            }
            catch (Exception x)
            {
                Globals.AddError(x);
            }
        }
    }
}
